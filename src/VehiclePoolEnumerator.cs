using System;

namespace Rage
{
	/// <summary>
	/// The internal vehicle pool enumerator.
	/// </summary>
	public class VehiclePoolEnumerator : AdvancedPoolEnumerator<Vehicle>
	{
		/// <summary>
		/// Creates an enumerator from a vehicle pool.
		/// </summary>
		/// <param name="pool">The vehicle pool to enumerate.</param>
		public VehiclePoolEnumerator(ulong pool) : base(0)
		{
			// Constructing this enumerator always throws, so it cannot be created on this host.
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehiclePoolEnumerator constructor isn't available yet");
		}


		#region AdvancedPoolEnumerator implementation

		/// <summary>
		/// These overrides throw as well, so even a subclass that reaches them cannot enumerate the
		/// pool.
		/// </summary>
		protected override bool IsItemValid(ulong address) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehiclePoolEnumerator.IsItemValid isn't available yet");

		protected override IHandleable GetHandleableByAddress(ulong address) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehiclePoolEnumerator.GetHandleableByAddress isn't available yet");

		#endregion
	}
}

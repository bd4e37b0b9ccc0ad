using System;

namespace Rage
{
	/// <summary>
	/// A struct used to wrap vehicle window.
	/// </summary>
	public struct VehicleWindowPropertyWrapper
	{
		private readonly Vehicle m_vehicle;

		/// <summary>
		/// Each index lookup creates a new window object, and the index is not checked.
		/// </summary>
		internal VehicleWindowPropertyWrapper(Vehicle vehicle)
		{
			m_vehicle = vehicle;
		}

		/// <summary>
		/// Gets a window object for the specified index.
		/// </summary>
		/// <param name="index">Index of a vehicle window.</param>
		public VehicleWindow this[int index] => new VehicleWindow(m_vehicle, index);
	}
}

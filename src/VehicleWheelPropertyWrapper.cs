using System;

namespace Rage
{
	/// <summary>
	/// A struct used to wrap vehicle wheel.
	/// </summary>
	public struct VehicleWheelPropertyWrapper
	{
		private readonly Vehicle m_vehicle;

		/// <summary>
		/// Each index lookup creates a new wheel object, and the index is not checked against the
		/// wheel count.
		/// </summary>
		internal VehicleWheelPropertyWrapper(Vehicle vehicle)
		{
			m_vehicle = vehicle;
		}

		/// <summary>
		/// Gets a wheel object for the specified index.
		/// </summary>
		/// <param name="index">Index of a vehicle wheel.</param>
		public VehicleWheel this[int index] => new VehicleWheel(m_vehicle, index);
	}
}

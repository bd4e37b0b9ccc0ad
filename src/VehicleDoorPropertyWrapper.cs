using System;

namespace Rage
{
	/// <summary>
	/// A struct used to wrap vehicle door.
	/// </summary>
	public struct VehicleDoorPropertyWrapper
	{
		private readonly Vehicle m_vehicle;

		/// <summary>
		/// Holds only the vehicle; each index lookup creates a new door object, and the index is
		/// not checked.
		/// </summary>
		internal VehicleDoorPropertyWrapper(Vehicle vehicle)
		{
			m_vehicle = vehicle;
		}

		/// <summary>
		/// Gets a door object for the specified index.
		/// </summary>
		/// <param name="index">Index of a vehicle door.</param>
		public VehicleDoor this[int index] => new VehicleDoor(m_vehicle, index);
	}
}

using System;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Represents a vehicle door.
	/// </summary>
	public sealed class VehicleDoor
	{
		/// <summary>
		/// The door holds only the vehicle and an index; every member asks the game again through
		/// the vehicle's handle, so nothing about the door is cached here.
		/// </summary>
		private readonly Vehicle m_vehicle;
		private readonly int m_index;

		internal VehicleDoor(Vehicle vehicle, int index)
		{
			m_vehicle = vehicle;
			m_index = index;
		}

		/// <summary>
		/// The handle is looked up on every access rather than stored, so a door object follows
		/// whatever handle the vehicle currently has.
		/// </summary>
		uint v => N.H(m_vehicle);

		/// <summary>
		/// Gets the vehicle that owns this door.
		/// </summary>
		public Vehicle Vehicle => m_vehicle;

		/// <summary>
		/// Gets the index of this vehicle door.
		/// </summary>
		public int Index => m_index;

		/// <summary>
		/// Gets and sets this door's angle, between 0.0f (closed) and 1.0f (fully open).
		/// </summary>
		public float AngleRatio
		{
			get
			{
				return N.F("GET_VEHICLE_DOOR_ANGLE_RATIO", v, m_index);
			}
			set
			{
				// The value is passed straight through without clamping, so callers are expected
				// to keep it within 0.0f to 1.0f.
				N.Do("SET_VEHICLE_DOOR_CONTROL", v, m_index, 1, value);
			}
		}

		/// <summary>
		/// Gets whether this door is damaged.
		/// </summary>
		public bool IsDamaged => N.B("IS_VEHICLE_DOOR_DAMAGED", v, m_index);

		/// <summary>
		/// Gets or sets whether this door is open or not.
		/// </summary>
		public bool IsOpen
		{
			// A small tolerance above zero is used so that a door which is closed but reports a
			// tiny angle still counts as closed.
			get { return AngleRatio > 0.01f; }
			set
			{
				if (value)
					Open(instantly: false);
				else
					Close(instantly: false);
			}
		}

		/// <summary>
		/// Gets or sets whether this door is fully open or not.
		/// Setting to false is the same as calling <see cref="Close(bool)"/>.
		/// </summary>
		public bool IsFullyOpen
		{
			get { return N.B("IS_VEHICLE_DOOR_FULLY_OPEN", v, m_index); }
			set
			{
				if (value)
					Open(instantly: false);
				else
					Close(instantly: false);
			}
		}

		/// <summary>
		/// Breaks this door off, but keeps it in the world.
		/// </summary>
		public void BreakOff()
		{
			// The same native as Remove, differing only in the final flag: false leaves the broken
			// door in the world, true deletes it.
			N.Do("SET_VEHICLE_DOOR_BROKEN", v, m_index, false);
		}

		/// <summary>
		/// Removes this door from the vehicle.
		/// </summary>
		public void Remove()
		{
			N.Do("SET_VEHICLE_DOOR_BROKEN", v, m_index, true);
		}

		/// <summary>
		/// Opens this door.
		/// </summary>
		/// <param name="instantly">Set to true to open the door instantly, false to animate.</param>
		public void Open(bool instantly)
		{
			N.Do("SET_VEHICLE_DOOR_OPEN", v, m_index, false, instantly);
		}

		/// <summary>
		/// Opens this door with fine-grained control over the animation.
		/// </summary>
		/// <param name="loose">Makes the door swing on its hinges as if loose.</param>
		/// <param name="instantly">Set to true to open the door instantly, false to animate.</param>
		public void Open(bool loose, bool instantly)
		{
			N.Do("SET_VEHICLE_DOOR_OPEN", v, m_index, loose, instantly);
		}

		/// <summary>
		/// Closes this door.
		/// </summary>
		/// <param name="instantly">Set to true to close the door instantly, false to animate.</param>
		public void Close(bool instantly)
		{
			N.Do("SET_VEHICLE_DOOR_SHUT", v, m_index, instantly);
		}

		/// <summary>
		/// Determines whether this instance is valid.
		/// </summary>
		public bool IsValid()
		{
			// Checks run in order so that the native door check is reached only for a vehicle that
			// exists and is still valid.
			return m_vehicle != null && m_vehicle.IsValid() && N.B("GET_IS_DOOR_VALID", v, m_index);
		}
	}
}

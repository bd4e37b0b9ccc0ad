using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Represents a vehicle's window.
	/// </summary>
	public sealed class VehicleWindow
	{
		/// <summary>
		/// A window holds only the vehicle and an index; each call asks the game through the
		/// vehicle's handle.
		/// </summary>
		private readonly Vehicle m_vehicle;
		private readonly int m_index;

		internal VehicleWindow(Vehicle vehicle, int index)
		{
			m_vehicle = vehicle;
			m_index = index;
		}

		uint v => N.H(m_vehicle);

		/// <summary>
		/// States whether the window is intact or not.
		/// </summary>
		public bool IsIntact
		{
			get { return N.B("IS_VEHICLE_WINDOW_INTACT", v, m_index); }
		}

		/// <summary>
		/// Removes the vehicle's window.
		/// </summary>
		public void Remove()
		{
			// Remove and Smash call different natives, so their effects on the window are not
			// interchangeable.
			N.Do("REMOVE_VEHICLE_WINDOW", v, m_index);
		}

		/// <summary>
		/// Instantly rolls up the vehicle's window.
		/// </summary>
		public void RollUp()
		{
			N.Do("ROLL_UP_WINDOW", v, m_index);
		}

		/// <summary>
		/// Instantly rolls down the vehicle's window.
		/// </summary>
		public void RollDown()
		{
			N.Do("ROLL_DOWN_WINDOW", v, m_index);
		}

		/// <summary>
		/// Smashes the vehicle's window.
		/// </summary>
		public void Smash()
		{
			N.Do("SMASH_VEHICLE_WINDOW", v, m_index);
		}

		/// <summary>
		/// Repairs the vehicle's window.
		/// </summary>
		public void Repair()
		{
			N.Do("FIX_VEHICLE_WINDOW", v, m_index);
		}
	}
}

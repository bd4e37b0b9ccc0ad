using System;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Represents a vehicle's wheel.
	/// </summary>
	public sealed class VehicleWheel
	{
		/// <summary>
		/// Like the door, a wheel holds only the vehicle and an index and asks the game each time.
		/// </summary>
		private readonly Vehicle m_vehicle;
		private readonly int m_index;

		internal VehicleWheel(Vehicle vehicle, int index)
		{
			m_vehicle = vehicle;
			m_index = index;
		}

		uint v => N.H(m_vehicle);

		/// <summary>
		/// Gets a float that represents tire health: 0.0f if the tire is burst, otherwise 1000.0f.
		/// </summary>
		public float TireHealth
		{
			// Only burst or not is known, so health is reported as one of two values, 0.0f or
			// 1000.0f, and nothing between.
			get { return N.B("IS_VEHICLE_TYRE_BURST", v, m_index, false) ? 0.0f : 1000.0f; }
		}

		/// <summary>
		/// Gets or sets whether the vehicle's wheel is flaming.
		/// </summary>
		public bool IsOnFire { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsOnFire isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsOnFire isn't available yet"); }

		/// <summary>
		/// Gets or sets whether the wheel can roll. Requires vehicle modification for FWD or RWD.
		/// </summary>
		public bool IsDriveWheel { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsDriveWheel isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsDriveWheel isn't available yet"); }

		/// <summary>
		/// Gets or sets whether the wheel faces left. False sets direction to right.
		/// </summary>
		public bool IsFacingLeft { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsFacingLeft isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsFacingLeft isn't available yet"); }

		/// <summary>
		/// Gets or sets whether the wheel is allowed to turn.
		/// </summary>
		public bool IsSteeringWheel { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsSteeringWheel isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsSteeringWheel isn't available yet"); }

		/// <summary>
		/// Gets whether the wheel is touching anything, such as a tire or a tire sidewall being compressed.
		/// </summary>
		public bool IsTouching => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.IsTouching isn't available yet");

		/// <summary>
		/// Gets or sets the temperature of the wheel's tire
		/// </summary>
		public float Temperature { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.Temperature isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.Temperature isn't available yet"); }

		/// <summary>
		/// Gets or sets the wheel's suspension strength
		/// </summary>
		public float SuspensionStrength { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.SuspensionStrength isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.SuspensionStrength isn't available yet"); }

		/// <summary>
		/// Gets or sets the range of motion of the wheel.
		/// </summary>
		public float AngleLimit { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.AngleLimit isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.AngleLimit isn't available yet"); }

		/// <summary>
		/// Gets the last point contacted.
		/// </summary>
		public Vector3 LastContactPoint { get { return Vector3.Zero; } }

		/// <summary>
		/// Gets or sets the wheel's health.
		/// </summary>
		public float Health { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.Health isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleWheel.Health isn't available yet"); }

		/// <summary>
		/// Bursts the vehicle's wheel's tire.
		/// </summary>
		public void BurstTire()
		{
			// Bursts the tire on the rim, with damage 1000.0f, matching the full health value
			// TireHealth reports.
			N.Do("SET_VEHICLE_TYRE_BURST", v, m_index, true, 1000.0f);
		}

		/// <summary>
		/// Repairs the vehicle's wheel's tire.
		/// </summary>
		public void FixTire()
		{
			N.Do("SET_VEHICLE_TYRE_FIXED", v, m_index);
		}
	}
}

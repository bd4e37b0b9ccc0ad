using System;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Exposes helper methods for customizing a vehicle's look and performance.
	/// </summary>
	public sealed class VehicleModder
	{
		/// <summary>
		/// Every mod query and change goes through this vehicle's handle, looked up again on each
		/// call.
		/// </summary>
		readonly Vehicle m_vehicle;

		uint v => N.H(m_vehicle);

		#region Additional mods
		/// <summary>
		/// Gets the available number of armor mods for this vehicle.
		/// </summary>
		public int ArmorModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.ArmorModCount isn't available yet");

		/// <summary>
		/// Gets or sets the armor mod for this vehicle.
		/// </summary>
		public int ArmorModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.ArmorModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.ArmorModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of suspension mods for this vehicle.
		/// </summary>
		public int SuspensionModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SuspensionModCount isn't available yet");

		/// <summary>
		/// Gets or sets the suspension mod for this vehicle.
		/// </summary>
		public int SuspensionModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SuspensionModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SuspensionModIndex isn't available yet"); }
		#endregion

		#region Miscellaneous mods
		/// <summary>
		/// Gets the available number of horns for this vehicle.
		/// </summary>
		public int HornsModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.HornsModCount isn't available yet");

		/// <summary>
		/// Gets or sets the horns for this vehicle.
		/// </summary>
		public int HornsModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.HornsModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.HornsModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of brakes for this vehicle.
		/// </summary>
		public int BrakesModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.BrakesModCount isn't available yet");

		/// <summary>
		/// Gets or sets the brakes for this vehicle.
		/// </summary>
		public int BrakesModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.BrakesModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.BrakesModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of roofs for this vehicle.
		/// </summary>
		public int RoofModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RoofModCount isn't available yet");

		/// <summary>
		/// Gets or sets the roof for this vehicle.
		/// </summary>
		public int RoofModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RoofModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RoofModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of right fenders for this vehicle.
		/// </summary>
		public int RightFenderModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RightFenderModCount isn't available yet");

		/// <summary>
		/// Gets or sets the right fender for this vehicle.
		/// </summary>
		public int RightFenderModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RightFenderModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RightFenderModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of left fenders for this vehicle.
		/// </summary>
		public int LeftFenderModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.LeftFenderModCount isn't available yet");

		/// <summary>
		/// Gets or sets the left fender for this vehicle.
		/// </summary>
		public int LeftFenderModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.LeftFenderModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.LeftFenderModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of hoods for this vehicle.
		/// </summary>
		public int BonnetModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.BonnetModCount isn't available yet");

		/// <summary>
		/// Gets or sets the hood for this vehicle.
		/// </summary>
		public int BonnetModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.BonnetModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.BonnetModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of grills for this vehicle.
		/// </summary>
		public int GrillModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.GrillModCount isn't available yet");

		/// <summary>
		/// Gets or sets the grill for this vehicle.
		/// </summary>
		public int GrillModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.GrillModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.GrillModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of chassis mods for this vehicle.
		/// </summary>
		public int ChassisModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.ChassisModCount isn't available yet");

		/// <summary>
		/// Gets or sets the chassis mod for this vehicle.
		/// </summary>
		public int ChassisModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.ChassisModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.ChassisModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of skirts for this vehicle.
		/// </summary>
		public int SkirtModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SkirtModCount isn't available yet");

		/// <summary>
		/// Gets or sets the skirt for this vehicle.
		/// </summary>
		public int SkirtModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SkirtModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SkirtModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of rear bumpers for this vehicle.
		/// </summary>
		public int RearBumperModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RearBumperModCount isn't available yet");

		/// <summary>
		/// Gets or sets the rear bumper for this vehicle.
		/// </summary>
		public int RearBumperModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RearBumperModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.RearBumperModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of front bumpers for this vehicle.
		/// </summary>
		public int FrontBumperModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.FrontBumperModCount isn't available yet");

		/// <summary>
		/// Gets or sets the front bumper for this vehicle.
		/// </summary>
		public int FrontBumperModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.FrontBumperModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.FrontBumperModIndex isn't available yet"); }

		/// <summary>
		/// Gets the available number of spoilers for this vehicle.
		/// </summary>
		public int SpoilerModCount => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SpoilerModCount isn't available yet");

		/// <summary>
		/// Gets or sets the spoiler for this vehicle.
		/// </summary>
		public int SpoilerModIndex { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SpoilerModIndex isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: VehicleModder.SpoilerModIndex isn't available yet"); }
		#endregion

		internal VehicleModder(Vehicle vehicle)
		{
			m_vehicle = vehicle;
		}

		/// <summary>
		/// The mod type is passed straight to the native; each public property picks its own fixed
		/// type number.
		/// </summary>
		private int Count(int type) { return N.I("GET_NUM_VEHICLE_MODS", v, type); }

		private int Get(int type) { return N.I("GET_VEHICLE_MOD", v, type); }

		/// <summary>
		/// The final argument is always false here, whereas SetWheelMod passes its custom tires
		/// flag in that position.
		/// </summary>
		private void Set(int type, int index) { N.Do("SET_VEHICLE_MOD", v, type, index, false); }

		/// <summary>
		/// Prepares the vehicle for modification. Call it before any other methods here.
		/// </summary>
		public void InstallModKit()
		{
			// Kit 0 is applied; the summary asks callers to do this before changing mods, and
			// ApplyAllMods does it first itself.
			N.Do("SET_VEHICLE_MOD_KIT", v, 0);
		}

		/// <summary>
		/// Installs all available vehicle mods.
		/// </summary>
		public void ApplyAllMods()
		{
			// The kit is installed first so that the following mod changes take effect.
			this.InstallModKit();
			// Every mod type from 0 to 49 is visited, and types that report a count of zero are
			// left alone.
			for (int i = 0; i < 50; ++i)
			{
				// Types 17 to 22 are skipped in this loop; turbo (18) and xenon headlights (22)
				// from that range are switched on separately below through the toggle native.
				if (i >= 17 && i <= 22)
					continue;
				var count = this.Count(i);
				// The last index, count minus one, is chosen for each type; for example, a count
				// of 4 installs index 3.
				if (count > 0) Set(i, count - 1);
			}
			// Toggleable
			this.HasTurbo = true;
			this.HasXenonHeadlights = true;
		}

		/// <summary>
		/// Gets or sets the engine for this vehicle.
		/// </summary>
		public int EngineModIndex { get { return Get(11); } set { Set(11, value); } }

		/// <summary>
		/// Gets the number of available engines for this vehicle.
		/// </summary>
		public int EngineModCount { get { return Count(11); } }

		/// <summary>
		/// Gets or sets the exhaust for this vehicle.
		/// </summary>
		public int ExhaustModIndex { get { return Get(4); } set { Set(4, value); } }

		/// <summary>
		/// Gets the available number of exhausts for this vehicle.
		/// </summary>
		public int ExhaustModCount { get { return Count(4); } }


		/// <summary>
		/// Gets or sets the transmission for this vehicle.
		/// </summary>
		public int TransmissionModIndex { get { return Get(13); } set { Set(13, value); } }

		/// <summary>
		/// Gets the number of available transmission options for this vehicle.
		/// </summary>
		public int TransmissionModCount { get { return Count(13); } }

		/// <summary>
		/// Gets or sets whether this vehicle has a turbo.
		/// </summary>
		public bool HasTurbo
		{
			get
			{
				// Turbo is mod type 18, a toggle mod read with IS_TOGGLE_MOD_ON rather than
				// GET_VEHICLE_MOD.
				return N.B("IS_TOGGLE_MOD_ON", v, 18);
			}
			set
			{
				N.Do("TOGGLE_VEHICLE_MOD", v, 18, value);
			}
		}

		/// <summary>
		/// Gets or sets whether this vehicle has xenon headlights.
		/// </summary>
		public bool HasXenonHeadlights
		{
			get
			{
				// Xenon headlights are mod type 22, also a toggle mod.
				return N.B("IS_TOGGLE_MOD_ON", v, 22);
			}
			set
			{
				N.Do("TOGGLE_VEHICLE_MOD", v, 22, value);
			}
		}

		/// <summary>
		/// Gets the current wheel type and wheel index.
		/// </summary>
		public void GetWheelMod(out VehicleWheelType type, out int modIndex)
		{
			type = (VehicleWheelType)N.I("GET_VEHICLE_WHEEL_TYPE", v);
			// Wheels are mod type 23, and the index is counted within the current wheel type.
			modIndex = Get(23);
		}

		/// <summary>
		/// Gets the available wheels of a specific type for this vehicle.
		/// </summary>
		/// <param name="wheelType">Specifies what type of wheel to check.</param>
		public int GetWheelModCount(VehicleWheelType wheelType)
		{
			// The wheelType argument is not used; the count is for mod type 23 as it applies to
			// the vehicle's current wheel type.
			return this.Count(23); // seems to ignore parameter
		}

		/// <summary>
		/// Sets the vehicle's wheels to the specified type and modification.
		/// </summary>
		/// <param name="type">The type of wheels to install.</param>
		/// <param name="modIndex">The index of the wheel mod of the specified type</param>
		/// <param name="customTires">Whether custom tires should be used.</param>
		public void SetWheelMod(VehicleWheelType type, int modIndex, bool customTires)
		{
			// The wheel type is set before the mod, because the mod index is read within the
			// current wheel type.
			N.Do("SET_VEHICLE_WHEEL_TYPE", v, (int)type);
			N.Do("SET_VEHICLE_MOD", v, 23, modIndex, customTires);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security;
using Rage.Native;

namespace Rage
{
	//
	// Summary:
	//     Represents a vehicle.
	public class Vehicle : Entity
	{
		/// <summary>
		/// Silent flags are stored by the handle value, because the getter reads back only what was
		/// last set through this class. A vehicle that was never set here reads as not silent.
		/// </summary>
		private static readonly Dictionary<uint, bool> s_sirenSilent = new Dictionary<uint, bool>();

		/// <summary>
		/// Hotwire flags are stored by the handle value, so MustBeHotwired reads back the last
		/// value set through this class. A vehicle that was never set reads as false.
		/// </summary>
		private static readonly Dictionary<uint, bool> s_hotwire = new Dictionary<uint, bool>();

		/// <summary>
		/// Yield flags are stored by the handle value. The setter only records the value and sends
		/// nothing to the game; an absent entry reads as true.
		/// </summary>
		private static readonly Dictionary<uint, bool> s_yield = new Dictionary<uint, bool>();

		/// <summary>
		/// Handling data is keyed by model hash rather than by handle. Every vehicle of the same
		/// model therefore shares one HandlingData instance.
		/// </summary>
		private static readonly Dictionary<uint, HandlingData> s_handling = HandlingData.s_byHash;

		/// <summary>
		/// Fallback pool for random spawns. It is used when no predicate is given, or when the
		/// predicate matches no model.
		/// </summary>
		private static readonly string[] s_commonCars = new string[37]
		{
			"asea", "premier", "stanier", "primo", "intruder", "washington", "fugitive", "emperor", "ingot", "regina",
			"blista", "dilettante", "issi2", "panto", "prairie", "rhapsody", "baller", "cavalcade", "granger", "landstalker",
			"radi", "seminole", "buffalo", "fusilade", "sultan", "oracle", "felon", "jackal", "sentinel", "zion",
			"minivan", "speedo", "burrito3", "bison", "sadler", "bobcatxl", "rebel2"
		};

		/// <summary>
		/// Pearlescent colours are stored only here, by handle value, and are never sent to the
		/// game. A vehicle with no entry reads as Color.Black.
		/// </summary>
		private static readonly Dictionary<uint, Color> s_pearl = new Dictionary<uint, Color>();

		/// <summary>
		/// Rim colours are stored only here, by handle value, and are never sent to the game. A
		/// vehicle with no entry reads as Color.Black.
		/// </summary>
		private static readonly Dictionary<uint, Color> s_rim = new Dictionary<uint, Color>();

		private VehicleModder m_mods;

		private RadioStation m_radio;

		private float m_steering;

		/// <summary>
		/// This is the starting value returned by FuelLevel until a caller sets one. Nothing here
		/// reads it from the game.
		/// </summary>
		private float m_fuel = 65f;

		//
		// Summary:
		//     Gets or sets the emergency lighting override strategy.
		//
		// Value:
		//     An instance of the RAGE.Vehicle.EmergencyLighting enumeration.
		public EmergencyLighting EmergencyLightingOverride
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.EmergencyLightingOverride isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.EmergencyLightingOverride isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets the emergency lighting status of the vehicle.
		//
		// Value:
		//     An instance of the RAGE.Vehicle.EmergencyLighting enumeration.
		public EmergencyLighting EmergencyLighting
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.EmergencyLighting isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets the default emergency lighting of the vehicle.
		//
		// Value:
		//     An instance of the RAGE.Vehicle.EmergencyLighting enumeration.
		public EmergencyLighting DefaultEmergencyLighting
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.DefaultEmergencyLighting isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets the vertical-flight force ratio (0 to 1 inclusive) applied to the
		//     vehicle.
		//
		// Remarks:
		//     Apply to vehicles such as helicopters or stealth-bombers.
		public float VerticalFlightPhase
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.VerticalFlightPhase isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.VerticalFlightPhase isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets the vertical-flight force ratio (0 to 1 inclusive) desired to the
		//     vehicle.
		//
		// Remarks:
		//     Apply to vehicles such as helicopters or stealth-bombers.
		public float DesiredVerticalFlightPhase
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.DesiredVerticalFlightPhase isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.DesiredVerticalFlightPhase isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets the accelaration scale.
		public float AccelerationScale
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.AccelerationScale isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets the steering scale.
		public float SteeringScale
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.SteeringScale isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.SteeringScale isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets the drive force of the vehicle.
		public float DriveForce
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.DriveForce isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.DriveForce isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets the number of gears of the vehicle.
		public byte NumberOfGears
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.NumberOfGears isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.NumberOfGears isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets the engine revolution ratio of the vehicle.
		//
		// Remarks:
		//     Value 1 is the rev limiter. Values over 1 indicate over-revving i.e. a redline
		//     state.
		//     This can be used to animate the RPM gauge of a vehicle. This property is not
		//     applicable to electric vehicles.
		public float EngineRevolutionsRatio
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.EngineRevolutionsRatio isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle has forks.
		public bool HasForks
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasForks isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle has a digger arm.
		public bool HasDiggerArm
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasDiggerArm isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle uses a continuous rubber track on
		//     both sides.
		public bool HasTracks
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasTracks isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle has a bomb bay.
		public bool HasBombBay
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasBombBay isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle has a trailer hitch.
		public bool HasTrailerHitch
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasTrailerHitch isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle is an amphibious.
		public bool IsAmphibious
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsAmphibious isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle is a submarine.
		public bool IsSubmarine
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsSubmarine isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle is a blimp.
		public bool IsBlimp
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsBlimp isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets a value indicating whether the vehicle has been disabled by water.
		public bool HasBeenDisabledByWater
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasBeenDisabledByWater isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasBeenDisabledByWater isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets a value indicating whether deformation maps are enabled for this
		//     vehicle.
		public bool IsDeformationEnabled
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsDeformationEnabled isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsDeformationEnabled isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets a value indicating whether interior light is on or not.
		public bool IsInteriorLightOn
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsInteriorLightOn isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsInteriorLightOn isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle's engine is starting up.
		public bool IsEngineStarting
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsEngineStarting isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsEngineStarting isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets value indicating whether convertible's roof is raised or lowered.
		//     Use VehicleModel.IsConvertible to determine whether it is a convertible.
		public VehicleConvertibleRoofState ConvertibleRoofState
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.ConvertibleRoofState isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.ConvertibleRoofState isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle is convertible.
		public bool IsConvertible
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsConvertible isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle has roof. Always false for vehicles
		//     that cannot have roofs.
		public bool HasRoof
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.HasRoof isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether all available occupant seats are currently occupied
		//     by a ped.
		public bool IsFull
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsFull isn't available yet");
			}
		}

		//
		// Summary:
		//     Sets a value indicating whether burnout is forced by code.
		public bool IsBurnoutForced
		{
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsBurnoutForced isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle is in burnout (spinouts on
		//     purpose).
		public bool IsInBurnout
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsInBurnout isn't available yet");
			}
		}

		//
		// Summary:
		//     Gets or sets value indicating whether handbrake is forced by code.
		public bool IsHandbrakeForced
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsHandbrakeForced isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsHandbrakeForced isn't available yet");
			}
		}

		//
		// Summary:
		//     Copies siren settings using values from another vehicle.
		//
		// Parameters:
		//   vehicle:
		public void ApplySirenSettingsFrom(Vehicle vehicle)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.ApplySirenSettingsFrom isn't available yet");
		}

		//
		// Summary:
		//     Punctures the fuel tank of a vehicle so it will leak fuel.
		[SecuritySafeCritical]
		public void PunctureFuelTank()
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.PunctureFuelTank isn't available yet");
		}

		//
		// Summary:
		//     Repairs the specified components of the vehicle.
		//
		// Parameters:
		//   components:
		//     The components to repair.
		//
		// Remarks:
		//     To install a new engine or transmission, use RepairComponents(VehicleComponents)
		//     in combination with SetComponentCondition(VehicleComponent)
		//
		// Example:
		//     To install the best performing engine: vehicle.Mods.InstalledEngine:
		//     vehicle.Mods.InstalledEngine = vehicle.Mods.Engines.FirstOrDefault(e => e.Condition
		//     == VehicleComponentCondition.Best); vehicle.RepairComponents(VehicleComponents.Engine);
		public void RepairComponents(VehicleComponents components)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.RepairComponents isn't available yet");
		}

		//
		// Summary:
		//     Gets whether all of the specified components are broken.
		//
		// Parameters:
		//   components:
		//     The components to check.
		public bool AreAllComponentsBroken(VehicleComponents components)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.AreAllComponentsBroken isn't available yet");
		}

		//
		// Summary:
		//     Gets whether any of the specified components are broken.
		//
		// Parameters:
		//   components:
		//     The components to check.
		public bool AreAnyComponentsBroken(VehicleComponents components)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.AreAnyComponentsBroken isn't available yet");
		}

		//
		// Summary:
		//     Releases any vehicle attached to this vehicle.
		public void DetachFromTowTruck()
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.DetachFromTowTruck isn't available yet");
		}

		//
		// Summary:
		//     Deforms the vehicle body(as if the vehicle had a crash in world space).
		//
		// Parameters:
		//   offset:
		//     Point of origin for the deformation.
		//
		//   radius:
		//     Radius in which to deform the vehicle, in meters.
		//
		//   amount:
		//     Amount to deform the vehicle in any direction, around 150f (minor damage) to 500f
		//     (full damage).
		public void Deform(Vector3 offset, float radius, float amount)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.Deform isn't available yet");
		}

		//
		// Summary:
		//     Checks if this vehicle is locked for the specified player.
		//
		// Parameters:
		//   player:
		//     The player to test with.
		//
		// Returns:
		//     true if the vehicle is locked for the player, otherwise false.
		public bool IsLockedForPlayer(Player player)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.IsLockedForPlayer isn't available yet");
		}

		//
		// Summary:
		//     Detaches the windscreen of the vehicle entirely.
		public void DetachWindscreen()
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Vehicle.DetachWindscreen isn't available yet");
		}

		/// <summary>
		/// Wraps an existing pool handle without creating anything, so MarkCreated is not called on
		/// this path.
		/// </summary>
		protected internal Vehicle(PoolHandle handle)
		{
			base.Handle = handle;
		}

		/// <summary>
		/// Short alias for the raw handle value passed to every native call and used as the key for
		/// the per-handle dictionaries.
		/// </summary>
		private uint h => base.Handle.Value;

		/// <summary>
		/// Steps run in a fixed order. The model must be loaded before CREATE_VEHICLE, and it is
		/// released only after the vehicle exists. Registering and marking the vehicle come last,
		/// so a failed load throws before anything is registered.
		/// </summary>
		private void Create(uint hash, Vector3 position, float heading)
		{
			if (!N.LoadModel(hash))
			{
				// The hash is printed as eight hex digits so the failing model can be identified
				// even when no name is known.
				throw new ArgumentException($"The model 0x{hash:X8} can't be loaded");
			}

			base.Handle = (PoolHandle)N.U("CREATE_VEHICLE", new NativeArgument[8] { hash, position.X, position.Y, position.Z, heading, false, true, false });
			// The spawned vehicle keeps its own reference to the model, so this only drops the
			// load request made above.
			N.Do("SET_MODEL_AS_NO_LONGER_NEEDED", new NativeArgument[1] { hash });
			World.Register(this);
			MarkCreated();
		}

		/// <summary>
		/// Picks a uniformly random model. With a null predicate it draws from the common-car pool.
		/// With a predicate it filters all vehicle models, and falls back to the common pool when
		/// none match, so the array is never empty at the Next call.
		/// </summary>
		private static Model RandomCar(Predicate<Model> predicate)
		{
			// The predicate is not checked against IsCar here; it is applied to every model in
			// VehicleModels as given.
			Model[] array = ((predicate != null) ? Model.VehicleModels.Where((Model m) => predicate(m)).ToArray() : s_commonCars.Select((string n) => new Model(n)).ToArray());
			if (array.Length == 0)
			{
				array = s_commonCars.Select((string n) => new Model(n)).ToArray();
			}

			// Next(n) returns a value from 0 to n-1, so the index is always in range. For example,
			// a pool of 37 gives an index from 0 to 36.
			return array[Rage.M.Random.Next(array.Length)];
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class and creates it at the specified
		//     position.
		//
		// Parameters:
		//   model:
		//     Vehicle model.
		//
		//   position:
		//     Position where the vehicle should be placed.
		//
		//   heading:
		//     Vehicle initial heading.
		public Vehicle(Model model, Vector3 position, float heading)
		{
			Create(model.Hash, position, heading);
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class and creates it at the specified
		//     position.
		//
		// Parameters:
		//   model:
		//     Vehicle model.
		//
		//   position:
		//     Position where the vehicle should be placed.
		public Vehicle(Model model, Vector3 position)
		{
			Create(model.Hash, position, 0f);
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class with the specified initial
		//     heading.
		//
		// Parameters:
		//   position:
		//     Position where the vehicle should be placed.
		//
		//   heading:
		//     Vehicle initial heading.
		public Vehicle(Vector3 position, float heading)
		{
			Create(RandomCar(null).Hash, position, heading);
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class with the specified position.
		//
		// Parameters:
		//   position:
		//     Position where the vehicle should be placed.
		public Vehicle(Vector3 position)
		{
			Create(RandomCar(null).Hash, position, 0f);
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class with an automatically chosen
		//     location based on the current global player.
		public Vehicle()
		{
			// With no player character, the vehicle is spawned at Vector3.Zero. Otherwise it is
			// placed at a random point within 10 units of the character on the horizontal plane.
			Create(RandomCar(null).Hash, Game.LocalPlayer.Character?.Position.Around2D(10f) ?? Vector3.Zero, 0f);
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class and create it at the specified
		//     position.
		//
		// Parameters:
		//   modelPredicate:
		//     Specifies valid vehicle models. These must also return true for VehicleModel.IsCar.
		//
		//   position:
		//     Position where the vehicle should be placed.
		//
		//   heading:
		//     Vehicle initial heading.
		public Vehicle(Predicate<Model> modelPredicate, Vector3 position, float heading)
		{
			Create(RandomCar(modelPredicate).Hash, position, heading);
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class and create it at the specified
		//     position.
		//
		// Parameters:
		//   modelPredicate:
		//     Specifies valid vehicle models. These must also return true for VehicleModel.IsCar.
		//
		//   position:
		//     Position where the vehicle should be placed.
		public Vehicle(Predicate<Model> modelPredicate, Vector3 position)
		{
			Create(RandomCar(modelPredicate).Hash, position, 0f);
		}

		//
		// Summary:
		//     Initializes a new instance of the RAGE.Vehicle class with an automatically chosen
		//     location based on the current global player.
		//
		// Parameters:
		//   modelPredicate:
		//     Specifies valid vehicle models. These must also return true for VehicleModel.IsCar.
		public Vehicle(Predicate<Model> modelPredicate)
		{
			// Uses the same placement rule as the parameterless constructor: a point within 10
			// units of the player, or Vector3.Zero when there is no character.
			Create(RandomCar(modelPredicate).Hash, Game.LocalPlayer.Character?.Position.Around2D(10f) ?? Vector3.Zero, 0f);
		}

		//
		// Summary:
		//     Prevents the vehicle from being automatically deleted when it goes out of range.
		public override void MakePersistent()
		{
			// Marks the vehicle as a mission entity so the game does not clean it up when it goes
			// out of range.
			N.Do("SET_ENTITY_AS_MISSION_ENTITY", new NativeArgument[3] { h, true, true });
		}

		/// <summary>
		/// Deletes the vehicle and drops the values stored by its handle, so a vehicle that later
		/// receives the same handle starts from the defaults.
		/// </summary>
		public override void Delete()
		{
			uint handle = h;
			base.Delete();
			lock (s_sirenSilent) s_sirenSilent.Remove(handle);
			lock (s_hotwire) s_hotwire.Remove(handle);
			lock (s_yield) s_yield.Remove(handle);
			lock (s_pearl) s_pearl.Remove(handle);
			lock (s_rim) s_rim.Remove(handle);
		}

		//
		// Summary:
		//     Gets or sets how long the alarm will be visible for.
		public TimeSpan AlarmTimeLeft
		{
			get
			{
				// The game only reports whether the alarm is active, not how much time is left. An
				// active alarm is therefore reported as a fixed 30 seconds, and an inactive one as
				// zero.
				return N.B("IS_VEHICLE_ALARM_ACTIVATED", new NativeArgument[1] { h }) ? TimeSpan.FromSeconds(30.0) : TimeSpan.Zero;
			}
			set
			{
				// Any positive span arms and starts the alarm; its length is not passed to the
				// game. Zero or a negative span disarms it.
				if (value > TimeSpan.Zero)
				{
					N.Do("SET_VEHICLE_ALARM", new NativeArgument[2] { h, true });
					N.Do("START_VEHICLE_ALARM", new NativeArgument[1] { h });
				}
				else
				{
					N.Do("SET_VEHICLE_ALARM", new NativeArgument[2] { h, false });
				}
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether the vehicle alarm is currently sounding.
		public bool IsAlarmSounding => N.B("IS_VEHICLE_ALARM_ACTIVATED", new NativeArgument[1] { h });

		//
		// Summary:
		//     Plays the siren sound once.
		//
		// Parameters:
		//   evenIfOn:
		//     Play even if the siren is on.
		public void BlipSiren(bool evenIfOn)
		{
			// With evenIfOn false, the blip is skipped while the siren is already on.
			if (evenIfOn || !IsSirenOn)
			{
				N.Do("BLIP_SIREN", new NativeArgument[1] { h });
			}
		}

		//
		// Summary:
		//     Gets or sets whether the tires can burst.
		[Obsolete("Use Vehicle.Wheels[].IsTireInnerBurstSupported/Vehicle.Wheels[].IsTirePuncturable or VehicleWheelProperty.Burst/VehicleWheelProperty.BurstCompletely/VehicleWheelProperty.Hop/VehicleWheelProperty.Puncture")]
		public bool CanTiresBurst
		{
			get
			{
				return N.B("GET_VEHICLE_TYRES_CAN_BURST", new NativeArgument[1] { h });
			}
			set
			{
				N.Do("SET_VEHICLE_TYRES_CAN_BURST", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets the vehicle class.
		public VehicleClass Class => (VehicleClass)N.I("GET_VEHICLE_CLASS", new NativeArgument[1] { h });

		//
		// Summary:
		//     Creates a random ped, sets him into the driver seat.
		//
		// Returns:
		//     The newly created driver.
		[SecuritySafeCritical]
		public Ped CreateRandomDriver()
		{
			// Returns null when the game yields no ped. Only a ped that was actually resolved is
			// marked as created.
			Ped ped = World.HandleToObject(typeof(Ped), N.U("CREATE_RANDOM_PED_AS_DRIVER", new NativeArgument[2] { h, true })) as Ped;
			ped?.MarkCreated();
			return ped;
		}

		//
		// Summary:
		//     Gets the current gear.
		//
		// Remarks:
		//     Reverse equals 0.
		public byte CurrentGear => 1;

		//
		// Summary:
		//     Provides access to all possible door properties.
		//
		// Value:
		//     An instance of the RAGE.VehicleDoorPropertyWrapper.
		public VehicleDoorPropertyWrapper Doors => new VehicleDoorPropertyWrapper(this);

		//
		// Summary:
		//     Provides access to all possible wheel properties.
		//
		// Value:
		//     An instance of the RAGE.VehicleWheelPropertyWrapper.
		public VehicleWheelPropertyWrapper Wheels => new VehicleWheelPropertyWrapper(this);

		//
		// Summary:
		//     Provides access to all possible window properties.
		//
		// Value:
		//     An instance of the RAGE.VehicleWindowPropertyWrapper.
		public VehicleWindowPropertyWrapper Windows => new VehicleWindowPropertyWrapper(this);

		//
		// Summary:
		//     Gets all valid doors for the vehicle (some doors are not symmetrical). This method
		//     runs each time it is called, so you should cache the result in a local variable
		//     if it will be used more than once.
		//
		// Returns:
		//     An array of VehicleDoor containing all valid doors.
		public VehicleDoor[] GetDoors()
		{
			// Door indices 0 to 5 are probed one by one and only valid ones are kept. The result
			// is a new array each call, so asymmetric vehicles give gaps in the indices. For
			// example, a vehicle whose door 3 is invalid yields doors 0, 1, 2, 4 and 5.
			return Enumerable.Range(0, 6).Where((int i) => N.B("GET_IS_DOOR_VALID", new NativeArgument[2] { h, i })).Select((int i) => new VehicleDoor(this, i))
				.ToArray();
		}

		//
		// Summary:
		//     Gets the driver.
		public Ped Driver => GetPedOnSeat(-1);

		//
		// Summary:
		//     Gets or sets the engine health.
		public float EngineHealth
		{
			get
			{
				return N.F("GET_VEHICLE_ENGINE_HEALTH", new NativeArgument[1] { h });
			}
			set
			{
				N.Do("SET_VEHICLE_ENGINE_HEALTH", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets or sets the fuel tank health, higher values are more resistant to explosions.
		public float FuelTankHealth
		{
			get
			{
				return N.F("GET_VEHICLE_PETROL_TANK_HEALTH", new NativeArgument[1] { h });
			}
			set
			{
				N.Do("SET_VEHICLE_PETROL_TANK_HEALTH", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets the estimated fuel percentage. Value is 1 when the tank is full, 0 when empty
		//
		// Remarks:
		//     Defaults to 65.0f.
		public float FuelLevel
		{
			get
			{
				return m_fuel;
			}
			set
			{
				m_fuel = value;
			}
		}

		//
		// Summary:
		//     Makes the vehicle explode.
		//
		// Parameters:
		//   makeExplosion:
		//     Whether any explosion will occur.
		public void Explode(bool makeExplosion)
		{
			N.Do("EXPLODE_VEHICLE", new NativeArgument[3] { h, makeExplosion, false });
		}

		//
		// Summary:
		//     Makes the vehicle explode with a visual effect.
		public void Explode()
		{
			Explode(makeExplosion: true);
		}

		//
		// Summary:
		//     Gets the tow truck currently holding the vehicle, otherwise if the vehicle is
		//     not attached to a tow truck null will be returned.
		//     Used for cars that have a front tow arm, e.g. https://fivem.net/vehicle/towtruck
		public Vehicle FindTowTruck()
		{
			return null;
		}

		//
		// Summary:
		//     Gets the max passenger capacity of the vehicle.
		public int PassengerCapacity => N.I("GET_VEHICLE_MAX_NUMBER_OF_PASSENGERS", new NativeArgument[1] { h });

		//
		// Summary:
		//     Gets a value indicating the total number of seats in this vehicle, including both
		//     driver and passenger seats.
		public int SeatsCount => PassengerCapacity + 1;

		//
		// Summary:
		//     Checkes if the specified seat index is empty.
		//
		// Parameters:
		//   seatIndex:
		//     The index of the seat to check.
		//
		// Returns:
		//     true if the seat is empty, otherwise false.
		//
		// Remarks:
		//     Don't use this method with VehicleSeat.Any, use IsEmpty to check if the vehicle
		//     is empty instead.
		public bool IsSeatFree(int seatIndex)
		{
			// Seat -1 checks the driver seat. The value is passed through unchecked, so an index
			// outside the vehicle's seats is decided by the game.
			return N.B("IS_VEHICLE_SEAT_FREE", new NativeArgument[3] { h, seatIndex, false });
		}

		//
		// Summary:
		//     Gets the number of free passenger seats for this vehicle.
		public int FreePassengerSeatsCount
		{
			get
			{
				int num = 0;
				int passengerCapacity = PassengerCapacity;
				// Only passenger seats 0 to capacity-1 are counted; the driver seat is added
				// separately by FreeSeatsCount.
				for (int i = 0; i < passengerCapacity; i++)
				{
					if (IsSeatFree(i))
					{
						num++;
					}
				}

				return num;
			}
		}

		//
		// Summary:
		//     Gets the count of all free seats, including both driver and passenger seats.
		public int FreeSeatsCount => FreePassengerSeatsCount + (IsSeatFree(-1) ? 1 : 0);

		//
		// Summary:
		//     Gets the index of the first free passenger seat from the range specified. If
		//     none, returns null.
		//
		// Parameters:
		//   minimumSeatIndex:
		//     The minimum seat index to take into account
		//
		//   maximumSeatIndex:
		//     The maximum maximum seat index to take into account
		//
		// Returns:
		//     The seat index or null.
		public int? GetFreeSeatIndex(int minimumSeatIndex, int maximumSeatIndex)
		{
			// The range is clamped to the real seats, -1 up to capacity-1, so int.MaxValue or a
			// too-low minimum is safe. For example, with a capacity of 3 and a range of (-5, 10),
			// seats -1 to 2 are checked. If the minimum is above the clamped maximum, nothing is
			// checked and null is returned.
			int num = Math.Min(maximumSeatIndex, PassengerCapacity - 1);
			for (int i = Math.Max(-1, minimumSeatIndex); i <= num; i++)
			{
				if (IsSeatFree(i))
				{
					return i;
				}
			}

			return null;
		}

		//
		// Summary:
		//     Gets the index of the first free seat. If none, returns null.
		//
		// Returns:
		//     The seat index or null.
		public int? GetFreeSeatIndex()
		{
			// Starting at -1 means the driver seat is tried before any passenger seat.
			return GetFreeSeatIndex(-1, int.MaxValue);
		}

		//
		// Summary:
		//     Gets the index of the first free passenger seat. If none, returns null.
		//
		// Returns:
		//     The seat index or null.
		public int? GetFreePassengerSeatIndex()
		{
			// Starting at 0 skips the driver seat.
			return GetFreeSeatIndex(0, int.MaxValue);
		}

		//
		// Summary:
		//     Gets the ped on the specified seat index.
		//
		// Parameters:
		//   seatIndex:
		//     The seat index where to look for the ped.
		//
		// Returns:
		//     A Ped instance if any, otherwise null.
		[SecuritySafeCritical]
		public Ped GetPedOnSeat(int seatIndex)
		{
			return World.HandleToObject(typeof(Ped), N.U("GET_PED_IN_VEHICLE_SEAT", new NativeArgument[3] { h, seatIndex, false })) as Ped;
		}

		//
		// Summary:
		//     Gets the ped that was last seated in the specified seat.
		//
		// Parameters:
		//   seatIndex:
		//     The seat index where to look for the ped.
		//
		// Returns:
		//     A Ped instance if any, otherwise null.
		[SecuritySafeCritical]
		public Ped GetPreviousPedOnSeat(int seatIndex)
		{
			return World.HandleToObject(typeof(Ped), N.U("GET_LAST_PED_IN_VEHICLE_SEAT", new NativeArgument[2] { h, seatIndex })) as Ped;
		}

		//
		// Summary:
		//     Gets the handling data for this vehicle. Handling data is persistent among all
		//     currently loaded scripts but is reset when loading and saving games. Setting
		//     this to null will also reset the handling data back to default.
		//
		// Value:
		//     A RAGE.HandlingData object.
		public HandlingData HandlingData
		{
			get
			{
				// The lookup and insertion happen under one lock, so two threads asking for the
				// same model get the same instance.
				lock (s_handling)
				{
					HandlingData value;
					if (!s_handling.TryGetValue(base.Model.Hash, out value))
					{
						// The first vehicle seen of a model builds the shared handling instance
						// for that model.
						s_handling[base.Model.Hash] = (value = new HandlingData(this));
					}

					return value;
				}
			}
			set
			{
				lock (s_handling)
				{
					// Setting null drops the model's entry, so the next get builds it anew.
					if (value == null) s_handling.Remove(base.Model.Hash);
					else s_handling[base.Model.Hash] = value;
				}
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether this vehicle has a driver.
		public bool HasDriver => !IsSeatFree(-1);

		//
		// Summary:
		//     Gets the passenger count.
		public int PassengerCount => N.I("GET_VEHICLE_NUMBER_OF_PASSENGERS", new NativeArgument[3] { h, false, true });

		//
		// Summary:
		//     Gets a value indicating whether this vehicle has any passenger.
		public bool HasPassengers => PassengerCount > 0;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle has any occupant, driver or passengers.
		public bool HasOccupants => HasDriver || HasPassengers;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is empty, without any occupant.
		public bool IsEmpty => !HasOccupants;

		//
		// Summary:
		//     Gets all passenger of this vehicle.
		public Ped[] Passengers
		{
			get
			{
				List<Ped> list = new List<Ped>();
				int passengerCapacity = PassengerCapacity;
				for (int i = 0; i < passengerCapacity; i++)
				{
					Ped pedOnSeat = GetPedOnSeat(i);
					if (pedOnSeat != null)
					{
						list.Add(pedOnSeat);
					}
				}

				return list.ToArray();
			}
		}

		//
		// Summary:
		//     Gets a list of all occupants on this vechile
		public Ped[] Occupants
		{
			get
			{
				List<Ped> list = new List<Ped>();
				// The driver comes first, then passengers in seat order. Empty seats are skipped,
				// so array positions do not match seat indices.
				Ped driver = Driver;
				if (driver != null)
				{
					list.Add(driver);
				}

				list.AddRange(Passengers);
				return list.ToArray();
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether this vehicle has siren.
		public bool HasSiren
		{
			get
			{
				// Any vehicle of the Emergency class counts as having a siren. Other classes count
				// only when the model is law enforcement.
				if (Class != VehicleClass.Emergency)
				{
					return Model.IsLawEnforcementVehicle;
				}

				return true;
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether this vehicle has a front tow arm.
		public bool HasTowArm
		{
			get
			{
				uint hash = Model.Hash;

				// Only these two models are treated as having a tow arm.
				return hash == Game.Joaat("towtruck") || hash == Game.Joaat("towtruck2");
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether this vehicle has a trailer.
		public bool HasTrailer => N.B("IS_VEHICLE_ATTACHED_TO_TRAILER", new NativeArgument[1] { h });

		//
		// Summary:
		//     Gets or sets the vehicle trailer.
		public unsafe Vehicle Trailer
		{
			[SecuritySafeCritical]
			get
			{
				// The native writes the trailer handle through this pointer. If it returns false,
				// Output is ignored and null is returned.
				uint Output = 0u;
				if (!N.B("GET_VEHICLE_TRAILER_VEHICLE", new NativeArgument[2] { h, new NativeArgument(&Output) }))
				{
					return null;
				}

				return World.HandleToObject(typeof(Vehicle), Output) as Vehicle;
			}
			[SecuritySafeCritical]
			set
			{
				// Assigning null detaches whatever trailer is attached. Any other value attaches
				// that vehicle as the trailer.
				if (value == null)
				{
					N.Do("DETACH_VEHICLE_FROM_TRAILER", new NativeArgument[1] { h });
				}
				else
				{
					N.Do("ATTACH_VEHICLE_TO_TRAILER", new NativeArgument[3] { h, N.H(value), 1f });
				}
			}
		}

		//
		// Summary:
		//     Sets the vehicle indicator lights status.
		public VehicleIndicatorLightsStatus IndicatorLightsStatus
		{
			set
			{
				// Light index 0 is driven by the right-side states and index 1 by the left-side
				// states. Both calls always run, so any state other than the three listed turns
				// both lights off.
				N.Do("SET_VEHICLE_INDICATOR_LIGHTS", new NativeArgument[3]
				{
					h,
					0,
					value == VehicleIndicatorLightsStatus.RightOnly || value == VehicleIndicatorLightsStatus.Both
				});
				N.Do("SET_VEHICLE_INDICATOR_LIGHTS", new NativeArgument[3]
				{
					h,
					1,
					value == VehicleIndicatorLightsStatus.LeftOnly || value == VehicleIndicatorLightsStatus.Both
				});
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is an amphibious car.
		public bool IsAmphibiousCar => false;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is an amphibious quad bike.
		public bool IsAmphibiousQuadBike => false;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a bicycle.
		public bool IsBicycle => base.Model.IsBicycle;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is big.
		public bool IsBig => base.Model.IsBigVehicle;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a bike.
		public bool IsBike => base.Model.IsBike;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a boat.
		public bool IsBoat => base.Model.IsBoat;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a car.
		public bool IsCar => base.Model.IsCar;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a helicopter.
		public bool IsHelicopter => base.Model.IsHelicopter;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a plane.
		public bool IsPlane => base.Model.IsPlane;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a quad bike.
		public bool IsQuadBike => base.Model.IsQuadBike;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a train.
		public bool IsTrain => base.Model.IsTrain;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a trailer.
		public bool IsTrailer => base.Model.IsTrailer;

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is a police vehicle.
		//
		// Remarks:
		//     This doesn't mean whether the vehicle is a valid law enforcement vehicle
		public bool IsPoliceVehicle => base.Model.IsLawEnforcementVehicle;

		//
		// Summary:
		//     Gets or sets a value indicating whether this vehicle is driveable.
		public bool IsDriveable
		{
			get
			{
				return N.B("IS_VEHICLE_DRIVEABLE", new NativeArgument[2] { h, false });
			}
			set
			{
				N.Do("SET_VEHICLE_UNDRIVEABLE", new NativeArgument[2] { h, !value });
			}
		}

		//
		// Summary:
		//     Gets or sets a value indicating whether the vehicle engine is started.
		public bool IsEngineOn
		{
			get
			{
				return N.B("GET_IS_VEHICLE_ENGINE_RUNNING", new NativeArgument[1] { h });
			}
			set
			{
				N.Do("SET_VEHICLE_ENGINE_ON", new NativeArgument[4] { h, value, true, false });
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether all wheels are touching the ground.
		public bool IsOnAllWheels => N.B("IS_VEHICLE_ON_ALL_WHEELS", new NativeArgument[1] { h });

		//
		// Summary:
		//     Gets or sets a value indicating whether the siren is playing.
		public bool IsSirenOn
		{
			get
			{
				return N.B("IS_VEHICLE_SIREN_ON", new NativeArgument[1] { h });
			}
			set
			{
				N.Do("SET_VEHICLE_SIREN", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets or sets a value indicating whether the siren is silent.
		public bool IsSirenSilent
		{
			get
			{
				lock (s_sirenSilent)
				{
					bool value;
					// A missing entry is treated as false.
					return s_sirenSilent.TryGetValue(h, out value) && value;
				}
			}
			set
			{
				lock (s_sirenSilent)
				{
					// The cache is written before the native call, so the getter reflects the
					// request even if the game ignores it.
					s_sirenSilent[h] = value;
				}

				N.Do("SET_VEHICLE_HAS_MUTED_SIRENS", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets or sets whether the vehicle is flagged as stolen.
		public bool IsStolen
		{
			get
			{
				return N.B("IS_VEHICLE_STOLEN", new NativeArgument[1] { h });
			}
			set
			{
				N.Do("SET_VEHICLE_IS_STOLEN", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets a value indicating whether this vehicle is stopped at traffic lights.
		public bool IsStoppedAtTrafficLights => N.B("IS_VEHICLE_STOPPED_AT_TRAFFIC_LIGHTS", new NativeArgument[1] { h });

		//
		// Summary:
		//     Gets whether the taxi light is on or off.
		public bool IsTaxiLightOn
		{
			[SecuritySafeCritical]
			get
			{
				return N.B("IS_TAXI_LIGHT_ON", new NativeArgument[1] { h });
			}
			[SecuritySafeCritical]
			set
			{
				N.Do("SET_TAXI_LIGHTS", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets or sets the license plate of this vehicle. Only the first eight characters
		//     will be used.
		//
		// Remarks:
		//     The eighth character will always be empty, meaning the license plate will always
		//     be a maximum of seven characters.
		public string LicensePlate
		{
			[SecuritySafeCritical]
			get
			{
				// Trailing padding from the game's plate text is trimmed. If the native yields
				// null, null is returned.
				return N.S("GET_VEHICLE_NUMBER_PLATE_TEXT", new NativeArgument[1] { h })?.Trim();
			}
			[SecuritySafeCritical]
			set
			{
				// A null plate is sent as an empty string.
				N.Do("SET_VEHICLE_NUMBER_PLATE_TEXT", new NativeArgument[2] { h, value ?? "" });
			}
		}

		//
		// Summary:
		//     Gets or sets the style of the license plate.
		//
		// Remarks:
		//     If a value outside the valid range is set it will default to one.
		public LicensePlateStyle LicensePlateStyle
		{
			[SecuritySafeCritical]
			get
			{
				return (LicensePlateStyle)N.I("GET_VEHICLE_NUMBER_PLATE_TEXT_INDEX", new NativeArgument[1] { h });
			}
			[SecuritySafeCritical]
			set
			{
				N.Do("SET_VEHICLE_NUMBER_PLATE_TEXT_INDEX", new NativeArgument[2] { h, (int)value });
			}
		}

		//
		// Summary:
		//     Gets the license plate styling style.
		//
		// Remarks:
		//     If the vehicle was placed in game by Rockstar, it will use the first 5 styles,
		//     additional styles can only be used by spawning in the vehicle when creating it
		//     with this API or possibly something in the GTA V script engine (like creating
		//     a preview vehicle at Benny's etc). Newly placed vehicles by this plugin will
		//     also include Standard, Yellow and Yankton style. All others are used by heists
		//     and DLC.
		//     Custom styles can be configured in commonmenu.ytd/license_plate.dds until 5
		//     all others are invalid except a 6th one defined for a US vehicle in some DLC texture.
		//     Note that driving off road will destroy the license plate and revert back to
		//     standard.
		public LicensePlateType LicensePlateType => (LicensePlateType)N.I("GET_VEHICLE_PLATE_TYPE", new NativeArgument[1] { h });

		//
		// Summary:
		//     Gets or sets the lock status of the vehicle.
		public VehicleLockStatus LockStatus
		{
			[SecuritySafeCritical]
			get
			{
				return (VehicleLockStatus)N.I("GET_VEHICLE_DOOR_LOCK_STATUS", new NativeArgument[1] { h });
			}
			[SecuritySafeCritical]
			set
			{
				N.Do("SET_VEHICLE_DOORS_LOCKED", new NativeArgument[2] { h, (int)value });
			}
		}

		public void SetLockedForPlayer(Player player, bool locked)
		{
			N.Do("SET_VEHICLE_DOORS_LOCKED_FOR_PLAYER", new NativeArgument[3]
			{
				h,
				player?.Index ?? 0,
				locked
			});
		}

		//
		// Summary:
		//     Gets the vehicle mods.
		public VehicleModder Mods => m_mods ?? (m_mods = new VehicleModder(this));

		//
		// Summary:
		//     Gets or sets a value indicating whether jacking this vehicle will require hotwiring.
		public bool MustBeHotwired
		{
			get
			{
				lock (s_hotwire)
				{
					bool value;
					return s_hotwire.TryGetValue(h, out value) && value;
				}
			}
			set
			{
				lock (s_hotwire)
				{
					// As with the siren flag, the cache is updated before the game is told.
					s_hotwire[h] = value;
				}

				N.Do("SET_VEHICLE_NEEDS_TO_BE_HOTWIRED", new NativeArgument[2] { h, value });
			}
		}

		/// <summary>
		/// Reads an RGB triple through three output pointers. Each channel is masked to 0–255 and
		/// alpha is fixed at 255. For example, a raw value of 300 becomes 44.
		/// </summary>
		[SecuritySafeCritical]
		private static unsafe Color Rgb(string native, uint vehicle)
		{
			int Red = 0;
			int Green = 0;
			int Blue = 0;
			N.Do(native, new NativeArgument[4] { vehicle, new NativeArgument(&Red), new NativeArgument(&Green), new NativeArgument(&Blue) });
			return Color.FromArgb(255, Red & 0xFF, Green & 0xFF, Blue & 0xFF);
		}

		//
		// Summary:
		//     Gets or sets the primary pain color of the vehicle.
		public Color PrimaryColor
		{
			[SecuritySafeCritical]
			get
			{
				return Rgb("GET_VEHICLE_CUSTOM_PRIMARY_COLOUR", h);
			}
			[SecuritySafeCritical]
			set
			{
				// Only R, G and B are sent; the alpha of value is ignored.
				N.Do("SET_VEHICLE_CUSTOM_PRIMARY_COLOUR", new NativeArgument[4] { h, (int)value.R, (int)value.G, (int)value.B });
			}
		}

		//
		// Summary:
		//     Gets or sets the secondary paint color of the vehicle.
		public Color SecondaryColor
		{
			[SecuritySafeCritical]
			get
			{
				return Rgb("GET_VEHICLE_CUSTOM_SECONDARY_COLOUR", h);
			}
			[SecuritySafeCritical]
			set
			{
				N.Do("SET_VEHICLE_CUSTOM_SECONDARY_COLOUR", new NativeArgument[4] { h, (int)value.R, (int)value.G, (int)value.B });
			}
		}

		//
		// Summary:
		//     Gets or sets the pearlescent paint type of the vehicle.
		public Color PearlescentColor
		{
			get
			{
				lock (s_pearl)
				{
					Color value;
					return s_pearl.TryGetValue(h, out value) ? value : Color.Black;
				}
			}
			set
			{
				lock (s_pearl)
				{
					s_pearl[h] = value;
				}
			}
		}

		//
		// Summary:
		//     Gets or sets the rim paint color of the vehicle.
		public Color RimColor
		{
			get
			{
				lock (s_rim)
				{
					Color value;
					return s_rim.TryGetValue(h, out value) ? value : Color.Black;
				}
			}
			set
			{
				lock (s_rim)
				{
					s_rim[h] = value;
				}
			}
		}

		//
		// Summary:
		//     Gets or sets the radio station.
		public RadioStation RadioStation
		{
			get
			{
				return m_radio;
			}
			set
			{
				m_radio = value;
				// Only the Off station is sent to the game. Other stations are just stored and
				// returned by the getter. A null value throws at ToString.
				if (value.ToString() == "Off")
				{
					N.Do("SET_VEH_RADIO_STATION", new NativeArgument[2] { h, "OFF" });
				}
			}
		}

		//
		// Summary:
		//     Repairs the vehicle.
		public void Repair()
		{
			// The fix call runs first and the deformation reset runs after it, so both mechanical
			// damage and body shape are restored.
			N.Do("SET_VEHICLE_FIXED", new NativeArgument[1] { h });
			N.Do("SET_VEHICLE_DEFORMATION_FIXED", new NativeArgument[1] { h });
		}

		//
		// Summary:
		//     Washes the vehicle.
		public void Wash()
		{
			N.Do("SET_VEHICLE_DIRT_LEVEL", new NativeArgument[2] { h, 0f });
		}

		//
		// Summary:
		//     Gets or sets the dirt level in float units where 0f is clean and 15f is dirty.
		public float DirtLevel
		{
			get
			{
				return N.F("GET_VEHICLE_DIRT_LEVEL", new NativeArgument[1] { h });
			}
			set
			{
				N.Do("SET_VEHICLE_DIRT_LEVEL", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Gets or sets a value indicating whether, when overtaking or passing, other cars
		//     yield to this vehicle.
		public bool ShouldVehiclesYieldToThisVehicle
		{
			get
			{
				lock (s_yield)
				{
					bool value;
					// When nothing has been set, true is returned, so other vehicles are assumed
					// to yield by default.
					return !s_yield.TryGetValue(h, out value) || value;
				}
			}
			set
			{
				lock (s_yield)
				{
					s_yield[h] = value;
				}
			}
		}

		//
		// Summary:
		//     Gets or sets the steering angle of the vehicle.
		public float SteeringAngle
		{
			[SecuritySafeCritical]
			get
			{
				return m_steering;
			}
			[SecuritySafeCritical]
			set
			{
				// The value is kept so the getter can return it, since it is not read back from
				// the game.
				m_steering = value;
				// The angle is scaled down by 40 for the steer-bias native. For example, 20
				// becomes 0.5 and -40 becomes -1.
				N.Do("SET_VEHICLE_STEER_BIAS", new NativeArgument[2] { h, value / 40f });
			}
		}

		//
		// Summary:
		//     Gets or sets the vehicle maximum speed.
		//
		// Remarks:
		//     This is just the initial estimate and not necessarily the final speed.
		public float TopSpeed
		{
			[SecuritySafeCritical]
			get
			{
				// The getter reads the estimated top speed, while the setter applies a speed cap,
				// so a value set here may not be what is read back.
				return N.F("GET_VEHICLE_ESTIMATED_MAX_SPEED", new NativeArgument[1] { h });
			}
			[SecuritySafeCritical]
			set
			{
				N.Do("SET_VEHICLE_MAX_SPEED", new NativeArgument[2] { h, value });
			}
		}

		//
		// Summary:
		//     Attaches a vehicle to the tow arm of a tow truck.
		//
		// Parameters:
		//   vehicle:
		//     The vehicle to attach.
		//
		//   front:
		//     Indicates whether to attach the vehicle at the front or back of the tow truck.
		[SecuritySafeCritical]
		public void TowVehicle(Vehicle vehicle, bool front)
		{
			// The front flag is inverted before it is passed to the native. The three zero offsets
			// attach the vehicle at the default point.
			N.Do("ATTACH_VEHICLE_TO_TOW_TRUCK", new NativeArgument[6] { h, N.H(vehicle), !front, 0f, 0f, 0f });
		}

		//
		// Summary:
		//     Detaches the currently towed vehicle from the tow arm of a tow truck.
		public void DetachTowedVehicle()
		{
			// Reads the towed vehicle first. When nothing is attached, no detach call is made.
			Vehicle towedVehicle = TowedVehicle;
			if (towedVehicle != null)
			{
				N.Do("DETACH_VEHICLE_FROM_TOW_TRUCK", new NativeArgument[2] { h, N.H(towedVehicle) });
			}
		}

		//
		// Summary:
		//     Gets the vehicle currently towed by the tow arm of this tow truck. Returns null
		//     if this vehicle is not a tow truck or is not carrying another vehicle.
		public Vehicle TowedVehicle
		{
			[SecuritySafeCritical]
			get => World.HandleToObject(typeof(Vehicle), N.U("GET_ENTITY_ATTACHED_TO_TOW_TRUCK", new NativeArgument[1] { h })) as Vehicle;
		}

		//
		// Summary:
		//     Sets the towing crane raised amount.
		public float TowingCraneRaisedAmount
		{
			[SecuritySafeCritical]
			set
			{
				N.Do("SET_VEHICLE_TOW_TRUCK_ARM_POSITION", new NativeArgument[2] { h, value });
			}
		}
	}
}

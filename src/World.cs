using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// The world: environment, weather, time, entity enumeration, road/position helpers and traces.
	///
	/// All map through the GTA V Port natives (see <see cref="N"/>). Pool capacities, water
	/// puddles, North Yankton and box traces are not available on the port.
	/// </summary>
	public static class World
	{
		/// <summary>Cache of engine-entity wrappers, one per live handle, so a script that
		/// keeps an <see cref="Entity"/> reference gets it (and any userdata it attached)
		/// back across enumeration calls. Pruned by <see cref="Prune"/>.</summary>
		static readonly Dictionary<uint, Entity> s_entities = new Dictionary<uint, Entity>();

		static bool s_clockFrozen;

		/// <summary>Water puddles intensity.</summary>
		public static float WaterPuddlesIntensity
		{
			set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.WaterPuddlesIntensity isn't available yet"); }
			get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.WaterPuddlesIntensity isn't available yet"); }
		}

		/// <summary>Maximum number of entities which can be created (objects, vehicles, peds).</summary>
		public static int ObjectCapacity
		{
			get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.ObjectCapacity isn't available yet"); }
		}

		/// <summary>Maximum number of vehicles which can be created.</summary>
		public static int VehicleCapacity
		{
			get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.VehicleCapacity isn't available yet"); }
		}

		/// <summary>Maximum number of peds which can be created.</summary>
		public static int PedCapacity
		{
			get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.PedCapacity isn't available yet"); }
		}

		/// <summary>Loads the North Yankton environment on top of the
		/// current world. The GTA V Port has no native for this.</summary>
		public static void LoadNorthYankton() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.LoadNorthYankton isn't available yet"); }

		/// <summary>Unloads the North Yankton environment. Not available on the port.</summary>
		public static void UnloadNorthYankton() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.UnloadNorthYankton isn't available yet"); }

		/// <summary>Traces in a box from world starting position, applying specified flags.
		/// Not available on the port.</summary>
		public static HitResult TraceBox(Vector3 position, Quaternion orientation, Vector3 size, TraceFlags flags, Entity entityToIgnore)
		{ throw new NotImplementedException("RagePluginHook API on the GTA V Port: World.TraceBox isn't available yet"); }

		#region Helpers

		/// <summary>The wrapper for an engine handle, creating/caching it on demand.
		/// Shared by <see cref="Entity"/>, <see cref="Ped"/> and <see cref="Vehicle"/>.</summary>
		internal static object HandleToObject(System.Type wanted, uint handle)
		{
			// Handle 0 or a handle whose entity is gone gives null without touching the cache, so
			// stale handles never get a new wrapper.
			if (handle == 0 || !N.B("DOES_ENTITY_EXIST", handle)) return null;

			lock (s_entities)
			{
				// A cached wrapper is reused only while it is still valid, so scripts keep the
				// same instance and its userdata. An invalid one is replaced below. A wrapper of
				// the wrong kind yields null rather than a second wrapper for the same handle.
				if (s_entities.TryGetValue(handle, out Entity cached) && cached.IsValid())
					return wanted.IsInstanceOfType(cached) ? cached : null;

				// Entity type 1 becomes a Ped and 2 a Vehicle. Every other value, including 0,
				// becomes an Object.
				int entityType = N.I("GET_ENTITY_TYPE", handle);
				Entity made = entityType == 1 ? (Entity)new Ped(new PoolHandle(handle))
				            : entityType == 2 ? new Vehicle(new PoolHandle(handle))
				            :                   new Object(new PoolHandle(handle));
				// The new wrapper overwrites any invalid wrapper cached under the same handle.
				s_entities[handle] = made;
				return wanted.IsInstanceOfType(made) ? made : null;
			}
		}

		/// <summary>Looks up an entity by its handle.</summary>
		public static Entity GetEntityByHandle(PoolHandle handle)
		{
			return HandleToObject(typeof(Entity), handle.Value) as Entity;
		}

		/// <summary>Looks up an entity of the given type by its handle, or null if the
		/// handle does not refer to an entity of that type.</summary>
		public static EntityType GetEntityByHandle<EntityType>(PoolHandle handle) where EntityType : Entity
		{
			return HandleToObject(typeof(EntityType), handle.Value) as EntityType;
		}

		/// <summary>Registers a freshly created wrapper so enumeration reuses it.</summary>
		internal static void Register(Entity e)
		{
			if (e == null) return;
			// Overwrites any wrapper already cached for this handle, so the most recently created
			// wrapper wins.
			lock (s_entities) s_entities[e.Handle.Value] = e;
		}

		/// <summary>Every live vehicle handle, from the engine pool (<c>GET_ALL_VEHICLES</c>).</summary>
		static unsafe uint[] AllVehicleHandles()
		{
			// The buffer holds at most 1024 slots. A larger count from the native is clamped, so
			// any extra handles are not returned.
			const int max = 1024;
			ulong* buffer = stackalloc ulong[max];
			// Zeroed first so slots the native leaves unwritten read as handle 0 and are skipped.
			for (int i = 0; i < max; i++) buffer[i] = 0;

			int count = N.I("GET_ALL_VEHICLES", new NativeArgument(buffer));
			if (count <= 0) return new uint[0];
			// Clamping keeps the reads below inside the 1024 stackalloc slots.
			count = Math.Min(count, max);

			// The slots are either 8-byte values (high dword 0) or packed 32-bit handles.
			uint* handles = (uint*)buffer;

			// With 8-byte slots a handle such as 0x0000ABCD fills dword 0, and dword 1 is its zero
			// high half. With packed 32-bit handles dword 1 is the second handle, which is
			// nonzero.
			var result = new List<uint>();
			// A zero second dword means 8-byte slots; read the low dword of each slot then.
			bool thirtyTwo = count < 2 || handles[1] == 0;
			for (int i = 0; i < count; i++)
			{
				uint h = thirtyTwo ? (uint)buffer[i] : handles[i];
				// Zero entries are dropped, so the result can be shorter than count.
				if (h != 0) result.Add(h);
			}
			return result.ToArray();
		}

		/// <summary>Known wrapper handles of a given type (1 = Ped, 2 = Vehicle, 3 = Object).</summary>
		static IEnumerable<uint> Known(int type)
		{
			// The query is materialised with ToArray while the lock is held, so callers enumerate
			// a snapshot rather than the live dictionary.
			lock (s_entities)
				return s_entities.Where(kv => (type == 1 && kv.Value is Ped)
				                           || (type == 2 && kv.Value is Vehicle)
				                           || (type == 3 && kv.Value is Object))
				                 .Select(kv => kv.Key)
				                 .ToArray();
		}

		/// <summary>Drops cached wrappers whose engine entity no longer exists.</summary>
		static void Prune()
		{
			lock (s_entities)
			{
				// Dead keys are collected into an array first, because removing entries while
				// enumerating the dictionary would throw.
				foreach (uint dead in s_entities.Where(kv => !N.B("DOES_ENTITY_EXIST", kv.Key)).Select(kv => kv.Key).ToArray())
					s_entities.Remove(dead);
			}
		}

		/// <summary>Every nearby ped: the player's vicinity (<c>GET_PED_NEARBY_PEDS</c>), every ped
		/// occupying a vehicle, plus wrapped stragglers — deduplicated.</summary>
		static uint[] PedHandles()
		{
			var set = new HashSet<uint>();
			uint local = N.U("PLAYER_PED_ID");
			// The player ped is always included when present. The nearby scan asks for up to 256
			// peds.
			if (local != 0) { set.Add(local); foreach (uint p in Ped.Nearby("GET_PED_NEARBY_PEDS", local, 256)) set.Add(p); }

			foreach (uint veh in VehicleHandles())
			{
				int seats = N.I("GET_VEHICLE_MAX_NUMBER_OF_PASSENGERS", veh);
				// Seat -1 is the driver's seat, so the loop covers the driver plus every passenger
				// seat up to the maximum.
				for (int seat = -1; seat < seats; seat++)
				{
					uint p = N.U("GET_PED_IN_VEHICLE_SEAT", veh, seat, false);
					if (p != 0) set.Add(p);
				}
			}
			foreach (uint p in Known(1)) set.Add(p);
			// Handles from every source are checked for existence again, because cached and seat
			// handles can refer to entities that have since been removed.
			return set.Where(x => N.B("DOES_ENTITY_EXIST", x)).ToArray();
		}

		/// <summary>Every nearby vehicle: the engine pool (<c>GET_ALL_VEHICLES</c>, the only way to
		/// enumerate them) when it is populated, falling back to the player's vicinity, plus wrapped
		/// stragglers — deduplicated.</summary>
		static uint[] VehicleHandles()
		{
			// Duplicates across the pool, the vicinity scan and the cache collapse in the set.
			var set = new HashSet<uint>(AllVehicleHandles());
			uint local = N.U("PLAYER_PED_ID");
			// If the pool enumeration comes back empty, the vicinity scan keeps traffic /
			// parked-car scripts alive.
			if (set.Count == 0 && local != 0) foreach (uint v in Ped.Nearby("GET_PED_NEARBY_VEHICLES", local, 256)) set.Add(v);
			// Cached vehicles are added even when the pool scan succeeded, so vehicles created by
			// scripts stay reachable.
			foreach (uint v in Known(2)) set.Add(v);
			// The final existence filter drops cached handles whose vehicle has been deleted.
			return set.Where(x => N.B("DOES_ENTITY_EXIST", x)).ToArray();
		}

		#endregion

		#region Entities

		/// <summary>Gets all peds. Enumerates the player plus the peds in their
		/// vicinity (<c>GET_PED_NEARBY_PEDS</c>) and every occupied seat of every
		/// nearby vehicle, plus peds we have wrappers for. The engine has no pool
		/// enumeration, so agents that are neither near nor known are not returned.</summary>
		public static Ped[] GetAllPeds()
		{
			// Prune runs first, so dead wrappers are removed before Known(1) adds cached handles.
			Prune();
			return PedHandles()
				.Select(x => HandleToObject(typeof(Ped), x) as Ped)
				.Where(p => p != null)
				.ToArray();
		}

		/// <summary>Gets all vehicles. Uses the engine's vehicle pool (<c>GET_ALL_VEHICLES</c>, the
		/// only way to enumerate it) when populated, falling back to vehicles near the player,
		/// plus wrapped stragglers.</summary>
		public static Vehicle[] GetAllVehicles()
		{
			return VehicleHandles()
				.Select(x => HandleToObject(typeof(Vehicle), x) as Vehicle)
				.Where(v => v != null)
				.ToArray();
		}

		/// <summary>Gets all objects (the entities we have created; the engine has
		/// no general prop pool to enumerate).</summary>
		public static Object[] GetAllObjects()
		{
			// Only wrappers already in the cache are returned, so props that were never wrapped or
			// registered do not appear.
			return Known(3)
				.Select(x => HandleToObject(typeof(Object), x) as Object)
				.Where(o => o != null)
				.ToArray();
		}

		/// <summary>Gets all entities: every ped, vehicle and prop we can reach.</summary>
		public static Entity[] GetAllEntities()
		{
			// Peds, vehicles and objects come from disjoint wrapper types, so concatenating them
			// gives no duplicates.
			return GetAllPeds().Cast<Entity>()
				.Concat(GetAllVehicles())
				.Concat(GetAllObjects())
				.ToArray();
		}

		/// <summary>Enumerates all peds in the world.</summary>
		public static IEnumerable<Ped> EnumeratePeds()
		{
			return GetAllPeds();
		}

		/// <summary>Enumerates all vehicles in the world.</summary>
		public static IEnumerable<Vehicle> EnumerateVehicles()
		{
			return GetAllVehicles();
		}

		/// <summary>Enumerates all objects in the world.</summary>
		public static IEnumerable<Object> EnumerateObjects()
		{
			return GetAllObjects();
		}

		/// <summary>Weapons are not enumerable on the port; always empty.</summary>
		public static Weapon[] GetAllWeapons()
		{
			return new Weapon[0];
		}

		/// <summary>Fires are not enumerable on the port; always empty.</summary>
		public static Fire[] GetAllFires()
		{
			return new Fire[0];
		}

		/// <summary>Number of running fires (always 0: see <see cref="GetAllFires"/>).</summary>
		public static int NumberOfFires
		{
			get { return 0; }
		}

		/// <summary>Pedestrian groups are not enumerable on the port.</summary>
		public static Group[] GetAllGroups()
		{
			return new Group[0];
		}

		/// <summary>Collects entities matching the <see cref="GetEntitiesFlags"/>,
		/// applying both the location-type bits (ped/vehicle/prop) and the model and
		/// situational restrictions.</summary>
		static bool Matches(Entity e, GetEntitiesFlags flags)
		{
			var f = (ulong)flags;
			var ped = e as Ped;
			if (ped != null)
			{
				bool human = ped.IsHuman;
				// A ped must pass the flag for its own kind: humans need ConsiderHumanPeds and
				// animals need ConsiderAnimals.
				if ((human && (f & (ulong)GetEntitiesFlags.ConsiderHumanPeds) == 0) || (!human && (f & (ulong)GetEntitiesFlags.ConsiderAnimals) == 0)) return false;
				// Ped type 6 is a cop.
				if ((f & (ulong)GetEntitiesFlags.ExcludePoliceOfficers) != 0 && N.I("GET_PED_TYPE", ped.Handle.Value) == 6) return false;
				return true;
			}
			var vehicle = e as Vehicle;
			if (vehicle != null)
			{
				var model = vehicle.Model;
				// The order matters when a model answers true to several checks, because the first
				// match decides the flag.
				var vtype = model.IsCar ? (ulong)GetEntitiesFlags.ConsiderCars
				          : model.IsBicycle ? (ulong)GetEntitiesFlags.ConsiderBicycles
				          : model.IsBike ? (ulong)GetEntitiesFlags.ConsiderBikes
				          : model.IsBoat ? (ulong)GetEntitiesFlags.ConsiderBoats
				          : model.IsPlane ? (ulong)GetEntitiesFlags.ConsiderPlanes
				          : model.IsHelicopter ? (ulong)GetEntitiesFlags.ConsiderHelicopters
				          : model.IsTrain ? (ulong)GetEntitiesFlags.ConsiderTrains
				          : model.IsQuadBike ? (ulong)GetEntitiesFlags.ConsiderQuadBikes
			          : (ulong)GetEntitiesFlags.ConsiderCars;
				// A model that matches none of the checks is treated as a car.
				if ((f & vtype) == 0) return false;
				bool occupied = vehicle.HasOccupants;
				if (((f & (ulong)GetEntitiesFlags.ExcludeVehiclesWithOccupants) != 0 && occupied)
					|| ((f & (ulong)GetEntitiesFlags.ExcludeEmptyVehicles) != 0 && !occupied)) return false;
				var local = Game.LocalPlayer.Character;
				// A vehicle is the player's when the player is in it and drives it.
				bool players = local != null && local.CurrentVehicle == vehicle && vehicle.Driver == local;
				if (((f & (ulong)GetEntitiesFlags.ExcludePlayerVehicle) != 0 && players) ||
					((f & (ulong)GetEntitiesFlags.ExcludeNonPlayerVehicles) != 0 && !players)) return false;
				return true;
			}
			// Anything that is neither a ped nor a vehicle counts as a prop.
			return (f & (ulong)GetEntitiesFlags.ConsiderProps) != 0;
		}

		/// <summary>Gets all entities matching the given flags, regardless of
		/// position (same engine-only enumeration limits as the parameterless
		/// overloads; the location-type and situational flags are applied).</summary>
		public static Entity[] GetEntities(GetEntitiesFlags flags)
		{
			return GetAllEntities().Where(e => Matches(e, flags)).ToArray();
		}

		/// <summary>Gets all entities within the given radius of a position.</summary>
		public static Entity[] GetEntities(Vector3 position, float radius, GetEntitiesFlags flags)
		{
			// Squared distances are compared so no square root is needed. A radius of 10 tests
			// DistanceSquared <= 100. A negative radius squares to a positive value, so it acts
			// like its absolute value.
			return GetEntities(flags).Where(e => Vector3.DistanceSquared(e.Position, position) <= radius * radius).ToArray();
		}

		/// <summary>Gets the closest entity from a set of entities, null if none.</summary>
		public static Entity GetClosestEntity(Entity[] entities, Vector3 position)
		{
			if (entities == null) return null;
			// Null and invalid entries are skipped. An empty array or an all-invalid array gives
			// null.
			return entities.Where(e => e != null && e.IsValid()).OrderBy(e => Vector3.DistanceSquared(e.Position, position)).FirstOrDefault();
		}

		/// <summary>Gets the closest entity within a radius of a position, null if
		/// none.</summary>
		public static Entity GetClosestEntity(Vector3 position, float radius, GetEntitiesFlags flags)
		{
			return GetClosestEntity(GetEntities(position, radius, flags), position);
		}

		/// <summary>Blips are not enumerable at the engine level; returns the
		/// wrappers we have handed out plus the waypoint blip, if any.</summary>
		public static Blip[] GetAllBlips()
		{
			var waypoint = GetWaypointBlip();
			var wrapped = Blip.Known();
			// The waypoint blip is added only if the known wrappers do not already contain it.
			if (waypoint != null && !wrapped.Contains(waypoint)) wrapped.Add(waypoint);
			return wrapped.ToArray();
		}

		/// <summary>Gets a blip wrapper by its engine handle.</summary>
		public static Blip GetBlipByHandle(PoolHandle handle)
		{
			return Blip.FromHandle(handle.Value);
		}

		/// <summary>The waypoint blip if the player has set a waypoint.</summary>
		public static Blip GetWaypointBlip()
		{
			if (!N.B("IS_WAYPOINT_ACTIVE")) return null;
			return Blip.FromHandle(N.U("GET_FIRST_BLIP_INFO_ID", 8 /* waypoint sprite */));
		}

		/// <summary>Gets a pedestrian group wrapper by its handle (the engine has
		/// no general group-handle lookup; a wrapper is handed out by id).</summary>
		public static Group GetGroupByHandle(PoolHandle handle)
		{
			return new Group((uint)handle.Value);
		}

		/// <summary>The ground Z at a position, null if there is no ground (e.g.
		/// over water when not treated as ground).</summary>
		public static float? GetGroundZ(Vector3 position, bool treatWaterAsGround, bool anyMeans)
		{
			unsafe
			{
				float z = 0f;
				// The native's flag is the inverse of treatWaterAsGround, so true here asks the
				// engine to ignore water.
				bool ok = N.B("GET_GROUND_Z_FOR_3D_COORD", position.X, position.Y, position.Z, new NativeArgument(&z), !treatWaterAsGround, false);
				// With anyMeans, a failed probe is retried from Z 1000, so ground is found even
				// when the given Z is below the surface.
				if (!ok && anyMeans)
					ok = N.B("GET_GROUND_Z_FOR_3D_COORD", position.X, position.Y, 1000f, new NativeArgument(&z), !treatWaterAsGround, false);
				return ok ? z : (float?)null;
			}
		}

		/// <summary>The next road position near a position (the closest vehicle
		/// node), or the position itself if none is found.</summary>
		public static unsafe Vector3 GetNextPositionOnStreet(Vector3 position)
		{
			ulong* node = stackalloc ulong[3];
			// Zeroed so the buffer holds defined values before the native writes the node
			// position.
			node[0] = node[1] = node[2] = 0;
			if (!N.B("GET_CLOSEST_VEHICLE_NODE", position.X, position.Y, position.Z, new NativeArgument(node), 1, 3f, 0))
				return position;
			return N.Vec(node);
		}

		/// <summary>A random position on a street near the player (the closest
		/// vehicle node a short random distance away).</summary>
		public static Vector3 GetRandomPositionOnStreet()
		{
			var player = Game.LocalPlayer.Character;
			Vector3 around = player != null ? player.Position : Vector3.Zero;
			// With no player ped the search is centred on the world origin. The offset passed to
			// Around2D is 100 to 400.
			return GetNextPositionOnStreet(around.Around2D(100, 400));
		}

		/// <summary>The street name hash of the street at a position.</summary>
		public static unsafe uint GetStreetHash(Vector3 position)
		{
			uint street = 0, crossing = 0;
			// The crossing-street hash is read but discarded.
			N.Do("GET_STREET_NAME_AT_COORD", position.X, position.Y, position.Z, new NativeArgument(&street), new NativeArgument(&crossing));
			return street;
		}

		/// <summary>The name of the street with the given hash (empty if unknown).</summary>
		public static string GetStreetName(uint hash)
		{
			return N.S("GET_STREET_NAME_FROM_HASH_KEY", hash);
		}

		/// <summary>The street name at a position.</summary>
		public static string GetStreetName(Vector3 position)
		{
			return GetStreetName(GetStreetHash(position));
		}

		/// <summary>Whether a vehicle path node id refers to a valid node.</summary>
		public static bool IsPathNodeIdValid(uint pathNodeId)
		{
			return N.B("IS_VEHICLE_NODE_ID_VALID", (int)pathNodeId);
		}

		/// <summary>The road (vehicle) path node ids. The port exposes no native to
		/// enumerate them; empty (scripts use closest-node queries instead).</summary>
		public static uint[] GetAllPathNodeIds()
		{
			return new uint[0];
		}

		/// <summary>Keeps all road nodes streamed in memory. A no-op on the port
		/// (it streams as needed).</summary>
		public static bool KeepAllPathNodesInMemory
		{
			set { }
		}

		/// <summary>Adds a road node speed zone.</summary>
		public static uint AddSpeedZone(Vector3 position, float radius, float maxSpeed)
		{
			return (uint)N.I("ADD_ROAD_NODE_SPEED_ZONE", position.X, position.Y, position.Z, radius, maxSpeed, false);
		}

		/// <summary>Removes a speed zone; returns whether it existed.</summary>
		public static bool RemoveSpeedZone(uint speedZoneHandle)
		{
			return N.B("REMOVE_ROAD_NODE_SPEED_ZONE", (int)speedZoneHandle);
		}

		/// <summary>Creates an explosion.</summary>
		public static void SpawnExplosion(Vector3 position, int explosionType, float radius, bool audible, bool invisible, float cameraShakeAmount)
		{
			N.Do("ADD_EXPLOSION", position.X, position.Y, position.Z, explosionType, radius, audible, invisible, cameraShakeAmount, false);
		}

		/// <summary>Teleports the local player (and their vehicle, when driving),
		/// optionally snapping to the ground first so there is collision to land on.</summary>
		public static void TeleportLocalPlayer(Vector3 position, bool toGround)
		{
			if (toGround)
			{
				N.Do("REQUEST_COLLISION_AT_COORD", position.X, position.Y, position.Z);
				float? gz = GetGroundZ(position, false, true);
				if (gz.HasValue) position.Z = gz.Value;
			}
			var player = Game.LocalPlayer.Character;
			if (player == null) return;
			// When the player drives, the vehicle is moved and the player moves with it. A
			// passenger is moved alone.
			uint target = player.CurrentVehicle != null && player.CurrentVehicle.Driver == player
				? player.CurrentVehicle.Handle.Value : player.Handle.Value;
			N.Do("SET_ENTITY_COORDS", target, position.X, position.Y, position.Z, false, false, false, true);
		}

		/// <summary>Whether the clock is paused (PAUSE_CLOCK); the state is tracked
		/// locally for reads.</summary>
		public static bool IsTimeOfDayFrozen
		{
			// The engine value is not read back. The getter returns the last value set here, which
			// is false until a script sets it.
			set { s_clockFrozen = value; N.Do("PAUSE_CLOCK", value); }
			get { return s_clockFrozen; }
		}

		/// <summary>The current time of day.</summary>
		public static TimeSpan TimeOfDay
		{
			// Only hours, minutes and seconds are sent. Days and milliseconds of the TimeSpan are
			// dropped.
			set { N.Do("SET_CLOCK_TIME", value.Hours, value.Minutes, value.Seconds); }
			get
			{
				return new TimeSpan(N.I("GET_CLOCK_HOURS"), N.I("GET_CLOCK_MINUTES"), N.I("GET_CLOCK_SECONDS"));
			}
		}

		/// <summary>The in-game date and time, composed from the game clock's
		/// year/month/day (clamped to sane values) plus the time of day.</summary>
		public static DateTime DateTime
		{
			set
			{
				// The clock's month is zero-based, so the DateTime month is lowered by one. The
				// date is set before the time.
				N.Do("SET_CLOCK_DATE", value.Day, value.Month - 1, value.Year);
				TimeOfDay = value.TimeOfDay;
			}
			get
			{
				int year = Math.Max(1, N.I("GET_CLOCK_YEAR"));
				// The clock month is zero-based: 0 becomes January. Out-of-range results are
				// clamped into 1 to 12.
				int month = Math.Min(12, Math.Max(1, N.I("GET_CLOCK_MONTH") + 1));
				// The day is clamped to the month's length, so a clock day of 31 in February of a
				// non-leap year becomes 28. DateTime's constructor would throw otherwise.
				int day = Math.Min(DateTime.DaysInMonth(year, month), Math.Max(1, N.I("GET_CLOCK_DAY_OF_MONTH")));
				return new DateTime(year, month, day) + TimeOfDay;
			}
		}

		/// <summary>The current weather. The port cannot read it back, so the getter
		/// always reports <see cref="WeatherType.ExtraSunny"/>.</summary>
		public static WeatherType Weather
		{
			get
			{
				return WeatherType.ExtraSunny;
			}
			// The enum name is sent in upper case: ExtraSunny becomes "EXTRASUNNY". This relies on
			// enum names matching the engine's weather names.
			set { N.Do("SET_WEATHER_TYPE_NOW_PERSIST", value.ToString().ToUpperInvariant()); }
		}

		/// <summary>Transitions to a weather type over a duration.</summary>
		public static void TransitionToWeather(WeatherType weatherType, float duration)
		{
			N.Do("SET_WEATHER_TYPE_OVERTIME_PERSIST", weatherType.ToString().ToUpperInvariant(), duration);
		}
		#endregion

		#region Environment

		/// <summary>Converts a world position to screen coordinates (pixels). Returns
		/// (-1,-1) when the position is not visible on screen.</summary>
		public static unsafe Vector2 ConvertWorldPositionToScreenPosition(Vector3 worldPosition)
		{
			float sx = 0, sy = 0;
			if (!N.B("GET_SCREEN_COORD_FROM_WORLD_COORD", worldPosition.X, worldPosition.Y, worldPosition.Z, new NativeArgument(&sx), new NativeArgument(&sy)))
				return new Vector2(-1f, -1f);
			Size r = Game.Resolution;
			// The native returns coordinates normalised to 0 to 1. On a 1920x1080 screen, 0.5 and
			// 0.5 become 960 and 540.
			return new Vector2(sx * r.Width, sy * r.Height);
		}

		/// <summary>Computes the starting position and normalized direction of a ray
		/// corresponding to the specified screen position, either from a camera or, if
		/// no camera is specified, the rendering camera. Returns true on success.</summary>
		public static bool ConvertScreenPositionToTrace(Camera camera, Vector2 screenPosition, out Vector3 traceStartPosition, out Vector3 traceDirection)
		{
			Vector3 pos;
			Rotator rot;
			float fov;
			// A camera that is given but invalid falls back to the rendering camera, like null
			// does.
			if (camera != null && camera.IsValid())
			{
				pos = camera.Position;
				rot = camera.Rotation;
				fov = camera.FOV;
			}
			else
			{
				// No valid camera given: fall back to the rendering camera.
				pos = N.V("GET_FINAL_RENDERED_CAM_COORD");
				Vector3 r = N.V("GET_FINAL_RENDERED_CAM_ROT", 2);
				rot = new Rotator(r.X, r.Y, r.Z);
				fov = N.F("GET_FINAL_RENDERED_CAM_FOV");
			}

			Size res = Game.Resolution;
			// The height is clamped to at least 1 here so the aspect ratio never divides by zero.
			float aspect = res.Width / (float)Math.Max(1, res.Height);
			// The pixel position is mapped to the range -1 to 1. On a 1920-wide screen, x 960
			// gives 0 and x 0 gives -1.
			float ndcX = screenPosition.X / res.Width * 2 - 1;
			float ndcY = 1 - screenPosition.Y / res.Height * 2; // screen y is down
			float tanHalf = (float)Math.Tan(fov * Math.PI / 180 / 2);
			Quaternion q = rot.ToQuaternion();
			// Forward is +Y and up is +Z in camera space. The offset is scaled by tan(fov/2): with
			// fov 90 this is 1, so the screen corner lies 45 degrees off axis horizontally, times
			// the aspect ratio.
			Vector3 dir = q.Rotate(new Vector3(ndcX * tanHalf * aspect, 1f, ndcY * tanHalf));
			dir.Normalize();

			traceStartPosition = pos;
			traceDirection = dir;
			// There is no failure path, so the result is always true.
			return true;
		}

		/// <summary>Converts TraceFlags to the port's shape test mask.
		/// IntersectEverything expands to all nine bits.</summary>
		static uint TraceFlagsOf(TraceFlags flags)
		{
			// 255 | 256 is 511, which sets bits 0 to 8. Any other value is passed through
			// unchanged.
			return (uint)(flags == TraceFlags.IntersectEverything ? 255 | 256 : (int)flags);
		}

		/// <summary>Runs a shape test and resolves it to a <see cref="HitResult"/>,
		/// re-testing (up to a few times) when <paramref name="keep"/> rejects the
		/// entity that was hit. Shared by the line and capsule/extent traces.</summary>
		static unsafe HitResult Trace(Func<uint, int> start, Predicate<Entity> keep)
		{
			uint ignore = 0;
			// Each test can exclude only one entity, so at most four rejected hits are skipped in
			// turn.
			for (int attempt = 0; attempt < 4; attempt++)
			{
				int handle = start(ignore);
				int hit = 0;
				uint entity = 0;
				ulong* endB = stackalloc ulong[3];
				ulong* normB = stackalloc ulong[3];
				for (int i = 0; i < 3; i++) { endB[i] = 0; normB[i] = 0; }
				// The test resolves asynchronously; poll with a cap so a pathological
				// probe cannot stall a game fiber forever.
				int status = 1;
				// Status 1 means the result is still pending. After 100 polls the last status read
				// is used as is.
				for (int poll = 0; poll < 100 && status == 1; poll++)
				{
					status = N.I("GET_SHAPE_TEST_RESULT", handle, new NativeArgument(&hit), new NativeArgument(endB), new NativeArgument(normB), new NativeArgument(&entity));
					if (status == 1)
					{
						// Inside a game fiber the loop yields so the engine can advance. Outside a
						// fiber it sleeps 1 ms instead.
						if (N.InFiber) GameFiber.Yield();
						else Thread.Sleep(1);
					}
				}
				Entity e = entity != 0 ? HandleToObject(typeof(Entity), entity) as Entity : null;
				// With no predicate, or with no hit entity, the first result is returned directly.
				if (hit != 0 && e != null && keep != null && !keep(e))
				{
					// The next attempt starts a new test that excludes only this entity. The
					// previously excluded entity is no longer excluded.
					ignore = entity; // re-test past this entity
					continue;
				}
				return new HitResult(hit != 0, N.Vec(endB), N.Vec(normB), e);
			}
			// This is reached only when all four attempts hit an entity the predicate rejected.
			return new HitResult(false, Vector3.Zero, Vector3.Zero, null); // e.g. everything sampled was unwanted
		}

		static Predicate<Entity> Ignoring(Entity[] list)
		{
			// A null or empty list gives a null predicate, so Trace accepts the first hit.
			return (list == null || list.Length == 0) ? (Predicate<Entity>)null : e => !list.Contains(e);
		}

		static uint FirstOf(Entity[] list)
		{
			// Only the first listed entity can be excluded by the engine test itself. The others
			// are filtered by the predicate and re-tested.
			return (list == null || list.Length == 0) ? 0u : N.H(list[0]);
		}

		/// <summary>Traces a line between two positions (least-accurate probe).</summary>
		public static HitResult TraceLine(Vector3 start, Vector3 end, TraceFlags flags, Predicate<Entity> entityPredicate)
		{
			return Trace(ig => N.I("START_EXPENSIVE_SYNCHRONOUS_SHAPE_TEST_LOS_PROBE", start.X, start.Y, start.Z, end.X, end.Y, end.Z, TraceFlagsOf(flags), ig, 7), entityPredicate);
		}

		/// <summary>Traces a line between two positions, ignoring the given entities.</summary>
		public static HitResult TraceLine(Vector3 start, Vector3 end, TraceFlags flags, params Entity[] entitiesToIgnore)
		{
			uint first = FirstOf(entitiesToIgnore);
			// The first ignored entity is excluded until a rejected hit replaces it as the
			// exclusion.
			return Trace(ig => N.I("START_EXPENSIVE_SYNCHRONOUS_SHAPE_TEST_LOS_PROBE", start.X, start.Y, start.Z, end.X, end.Y, end.Z, TraceFlagsOf(flags), ig != 0 ? ig : first, 7), Ignoring(entitiesToIgnore));
		}

		/// <summary>Traces a line between two positions with a thick ray. The port has
		/// no radius line probe, so this is a capsule of the given radius.</summary>
		public static HitResult TraceLine(Vector3 start, Vector3 end, float radius, TraceFlags flags, Predicate<Entity> entityPredicate)
		{
			return TraceCapsule(start, end, radius, flags, entityPredicate);
		}

		/// <summary>Traces a capsule between two positions.</summary>
		public static HitResult TraceCapsule(Vector3 start, Vector3 end, float radius, TraceFlags flags, Predicate<Entity> entityPredicate)
		{
			return Trace(ig => N.I("START_SHAPE_TEST_CAPSULE", start.X, start.Y, start.Z, end.X, end.Y, end.Z, radius, TraceFlagsOf(flags), ig, 7), entityPredicate);
		}

		/// <summary>Traces a capsule between two positions, ignoring the given entities.</summary>
		public static HitResult TraceCapsule(Vector3 start, Vector3 end, float radius, TraceFlags flags, params Entity[] entitiesToIgnore)
		{
			uint first = FirstOf(entitiesToIgnore);
			return Trace(ig => N.I("START_SHAPE_TEST_CAPSULE", start.X, start.Y, start.Z, end.X, end.Y, end.Z, radius, TraceFlagsOf(flags), ig != 0 ? ig : first, 7), Ignoring(entitiesToIgnore));
		}

		/// <summary>Traces an extent from position to position with the given radius
		/// (the port's capsule probe).</summary>
		public static HitResult TraceExtent(Vector3 start, Vector3 end, float radius, TraceFlags flags, Predicate<Entity> entityPredicate)
		{
			return TraceCapsule(start, end, radius, flags, entityPredicate);
		}

		/// <summary>Traces an extent from position to position with the given radius,
		/// ignoring the given entities.</summary>
		public static HitResult TraceExtent(Vector3 start, Vector3 end, float radius, TraceFlags flags, params Entity[] entitiesToIgnore)
		{
			return TraceCapsule(start, end, radius, flags, entitiesToIgnore);
		}

		#endregion

		/// <summary>Deletes the specified entities in the world, with optional exclusions.</summary>
		public static void CleanWorld(bool livingPeds, bool deadPeds, bool livingVehicles, bool deadVehicles, bool persistentEntities, bool reloadWorld)
		{
			Ped player = Game.LocalPlayer.Character;
			Vehicle playerVeh = player != null ? player.CurrentVehicle : null;
			// The player ped is never deleted.
			foreach (Ped p in GetAllPeds())
			{
				if (p == player) continue;
				// A persistent ped is kept unless persistentEntities is true.
				if (p.IsPersistent && !persistentEntities) continue;
				// A ped is deleted only when the flag for its dead or living state is set.
				if ((p.IsDead ? deadPeds : livingPeds)) p.Delete();
			}
			foreach (Vehicle v in GetAllVehicles())
			{
				// The player's current vehicle is never deleted. With no player, playerVeh is null
				// and no vehicle is skipped.
				if (v == playerVeh) continue;
				// A persistent vehicle is kept unless persistentEntities is true.
				if (v.IsPersistent && !persistentEntities) continue;
				if ((v.IsDead ? deadVehicles : livingVehicles)) v.Delete();
			}
		}
		static readonly bool[] s_nativeMissing = new bool[1];
	}
}

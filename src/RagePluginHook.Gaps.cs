/*
 * Adds mouse, model and object types to the Rage namespace by calling game natives by name.
 * MouseState reuses the inherited key table for its buttons and works out the cursor position from
 * control values scaled to the game resolution. Model wraps a single hash and forwards it to
 * natives for its type, size and streaming queries. It also lazily builds ped and vehicle lists
 * and a shared hash-to-name table from the GTA.PedHash and GTA.VehicleHash enums. Object spawns an
 * entity from a Model.
 */
namespace Rage
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using Rage.Native;

	/// <summary>
	/// Mouse buttons are read through the inherited IsDown with the mouse button key codes, so they
	/// share the keyboard's key table. MouseWheelDelta is a plain stored value, and nothing here
	/// updates it.
	/// </summary>
	public sealed class MouseState : KeyboardState
	{
		private int m_wheel;

		public MouseState() : base()
		{
		}

		public bool IsLeftButtonDown { get { return IsDown(Keys.LButton); } }
		public bool IsLeftButtonUp { get { return !IsDown(Keys.LButton); } }
		public bool IsRightButtonDown { get { return IsDown(Keys.RButton); } }
		public bool IsRightButtonUp { get { return !IsDown(Keys.RButton); } }
		public bool IsMiddleButtonDown { get { return IsDown(Keys.MButton); } }
		public bool IsMiddleButtonUp { get { return !IsDown(Keys.MButton); } }
		public int MouseWheelDelta { get { return m_wheel; } set { m_wheel = value; } }
		/// <summary>
		/// The control value is scaled by the resolution and truncated, so 0.5 at a width of 1920
		/// gives 960. The setters ignore any value assigned.
		/// </summary>
		public int X { get { return (int)(N.F("GET_CONTROL_NORMAL", 2, 239) * Game.Resolution.Width); } set { } }
		public int Y { get { return (int)(N.F("GET_CONTROL_NORMAL", 2, 240) * Game.Resolution.Height); } set { } }
	}

	public struct Model : IHashedAsset, IAsset
	{
		public EmergencyLighting EmergencyLighting
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Model.EmergencyLighting isn't available yet");
			}
		}
		/// <summary>
		/// Names fills both arrays once and then they are reused.
		/// </summary>
		private static Model[] s_peds, s_vehicles;
		/// <summary>
		/// Maps a hash to an uppercase name. The table is shared by every Model, and each access
		/// takes a lock on it.
		/// </summary>
		private static readonly Dictionary<uint, string> s_names = new Dictionary<uint, string>();
		/// <summary>
		/// This hash is the only state of a Model, and every query passes it to a native.
		/// </summary>
		private uint m_hash;

		private static void Names()
		{
			// s_peds is assigned last in this method, so a non-null value means both arrays are
			// already built.
			if (s_peds != null) return;

			var peds = new List<Model>();
			var vehicles = new List<Model>();

			// Enum names like "Skater01AMY" map to model names like "a_m_y_skater_01".
			var pattern = new System.Text.RegularExpressions.Regex(@"^([A-Za-z]+?)(\d+)([A-Z])([A-Z])([A-Z])$");
			// Every PedHash value goes into the ped list, even when no name is found for it.
			foreach (GTA.PedHash h in Enum.GetValues(typeof(GTA.PedHash))) {
				uint hash = (uint)h;
				string name = h.ToString();
				peds.Add(new Model(hash));
				// The candidates are tried in order, and the first one whose Joaat hash equals the
				// enum value becomes the stored name. The three player names are tried for every
				// ped.
				var aliases = new List<string>(new string[] {
					name.ToLowerInvariant(),
					"ig_" + name.ToLowerInvariant(), "cs_" + name.ToLowerInvariant(), "a_c_" + name.ToLowerInvariant(),
					"player_zero", "player_one", "player_two"
				});
				// The regex reorders its groups as 3_4_5_1_2. For "Skater01AMY" that is A, M, Y,
				// Skater, 01, which lowercases to "a_m_y_skater_01". This candidate is inserted
				// first, so it is tried before the plain lowercase name.
				var match = pattern.Match(name);
				if (match.Success) aliases.Insert(0, (match.Groups[3].Value + "_" + match.Groups[4].Value + "_" +
					match.Groups[5].Value + "_" + match.Groups[1].Value + "_" + match.Groups[2].Value).ToLowerInvariant());
				if (name.StartsWith("Freemode")) aliases.Add(name.Contains("Female") ? "mp_f_freemode_01" : "mp_m_freemode_01");
				foreach (string alias in aliases)
					if (Game.Joaat(alias) == hash) { lock (s_names) { if (!s_names.ContainsKey(hash)) s_names[hash] = alias.ToUpperInvariant(); } break; }
			}
			foreach (GTA.VehicleHash h in Enum.GetValues(typeof(GTA.VehicleHash))) {
				uint hash = (uint)h;
				string name = h.ToString().ToLowerInvariant();
				vehicles.Add(new Model(hash));
				// A vehicle is named only when its lowercase enum name hashes back to the enum
				// value.
				if (Game.Joaat(name) == hash) { lock (s_names) { if (!s_names.ContainsKey(hash)) s_names[hash] = name.ToUpperInvariant(); } }
			}
			s_vehicles = vehicles.ToArray(); s_peds = peds.ToArray();
		}

		public static void AddName(string name)
		{
			// Registers a name so that Name returns it for its hash.
			if (string.IsNullOrEmpty(name)) return;
			// Unlike Names, this overwrites any existing entry for the same hash. Null and empty
			// names are ignored.
			lock (s_names) { s_names[Game.Joaat(name)] = name.ToUpperInvariant(); }
		}

		public static Model[] PedModels { get { Names(); return s_peds; } }
		public static Model[] VehicleModels { get { Names(); return s_vehicles; } }
		public static Model[] ObjectModels { get { return new Model[0]; } } // no static list of plain-object hashes
		/// <summary>
		/// Builds a new array on each call, with the peds first and then the vehicles.
		/// </summary>
		public static Model[] Models { get { return PedModels.Concat(VehicleModels).ToArray(); } }

		public static Model RandomVehicleModel { get { var m = VehicleModels; return m[M.Random.Next(m.Length)]; } }

		public string Name {
			get
			{
				// The first lookup lets names added through AddName be found without building the
				// enum lists.
				lock (s_names) { if (s_names.TryGetValue(m_hash, out string r)) return r; }
				Names();
				lock (s_names) { if (s_names.TryGetValue(m_hash, out string r)) return r; }
				// Used only when neither the table nor the enum lists have a name. A vehicle
				// display name is used unless it is empty or "CARNOTFOUND".
				if (IsVehicle) {
					string n = N.S("GET_DISPLAY_NAME_FROM_VEHICLE_MODEL", m_hash);
					if (!string.IsNullOrEmpty(n) && n != "CARNOTFOUND") return n.ToUpperInvariant();
				}
				// The last fallback is the hash in hex, padded to eight digits, so hash 0x1A2B
				// gives "0x00001A2B".
				return "0x" + m_hash.ToString("X8");
			}
		}

		/// <summary>
		/// These lists are matched by hashing each entry with Game.Joaat. The Is* checks that use
		/// them compare hashes only and do not check IsVehicle.
		/// </summary>
		private static readonly string[] s_blimps = { "blimp", "blimp2", "blimp3" };
		private static readonly string[] s_submarines = { "submersible", "submersible2", "kosatka", "avisa" };
		private static readonly string[] s_trailers = { "trailers", "trailers2", "trailers3", "trailers4", "trailerlogs", "trailersmall", "trailersmall2", "trailerlarge", "tanker", "tanker2", "docktrailer", "tr2", "tr3", "tr4", "trflat", "tvtrailer", "armytanker", "armytrailer", "armytrailer2", "freighttrailer", "graintrailer", "baletrailer", "boattrailer", "raketrailer", "proptrailer" };
		private static readonly string[] s_electric = { "voltic", "voltic2", "surge", "dilettante", "dilettante2", "khamelion", "raiden", "cyclone", "neon", "tezeract", "imorgon", "airtug", "caddy", "caddy2", "caddy3", "rcbandito" };
		private static readonly string[] s_buses = { "bus", "airbus", "coach", "pbus", "pbus2", "rentalbus", "tourbus" };
		private static readonly string[] s_lawEnforcement = { "police", "police2", "police3", "police4", "policeb", "policet", "policeold1", "policeold2", "sheriff", "sheriff2", "fbi", "fbi2", "pranger", "riot", "riot2", "polmav", "predator", "lguard", "pbus" };

		private int VClass { get { return N.I("GET_VEHICLE_CLASS_FROM_NAME", m_hash); } }
		/// <summary>
		/// The hash is copied to a local because a lambda in a struct cannot use this. Each call
		/// hashes every name in the list again.
		/// </summary>
		private bool Is(params string[] names) { uint m = m_hash; return names.Any(n => Game.Joaat(n) == m); }

		public bool IsValid { get { return N.B("IS_MODEL_VALID", m_hash); } }
		public bool IsInCdImage { get { return N.B("IS_MODEL_IN_CDIMAGE", m_hash); } }
		public bool IsLoaded { get { return N.B("HAS_MODEL_LOADED", m_hash); } }
		public bool IsCollisionLoaded { get { return N.B("HAS_COLLISION_FOR_MODEL_LOADED", m_hash); } }
		/// <summary>
		/// IsPed and IsObject both need the model to be in the CD image and not a vehicle. IsObject
		/// is true for any such model that is not a ped.
		/// </summary>
		public bool IsPed { get { return IsInCdImage && !IsVehicle && N.B("IS_MODEL_A_PED", m_hash); } }
		public bool IsVehicle { get { return N.B("IS_MODEL_A_VEHICLE", m_hash); } }
		public bool IsObject { get { return IsInCdImage && !IsVehicle && !N.B("IS_MODEL_A_PED", m_hash); } }
		public bool IsCar { get { return N.B("IS_THIS_MODEL_A_CAR", m_hash); } }
		public bool IsBike { get { return N.B("IS_THIS_MODEL_A_BIKE", m_hash); } }
		public bool IsBicycle { get { return N.B("IS_THIS_MODEL_A_BICYCLE", m_hash); } }
		public bool IsQuadBike { get { return N.B("IS_THIS_MODEL_A_QUADBIKE", m_hash); } }
		public bool IsBoat { get { return N.B("IS_THIS_MODEL_A_BOAT", m_hash); } }
		public bool IsJetski { get { return N.B("IS_THIS_MODEL_A_JETSKI", m_hash); } }
		public bool IsHelicopter { get { return N.B("IS_THIS_MODEL_A_HELI", m_hash); } }
		public bool IsPlane { get { return N.B("IS_THIS_MODEL_A_PLANE", m_hash); } }
		public bool IsTrain { get { return N.B("IS_THIS_MODEL_A_TRAIN", m_hash); } }
		public bool IsAmphibiousCar { get { return N.B("IS_THIS_MODEL_AN_AMPHIBIOUS_CAR", m_hash); } }
		public bool IsAmphibiousQuadBike { get { return N.B("IS_THIS_MODEL_AN_AMPHIBIOUS_QUADBIKE", m_hash); } }
		public bool IsAmphibious { get { return IsAmphibiousCar || IsAmphibiousQuadBike; } }
		public bool IsBlimp { get { return Is(s_blimps); } }
		public bool IsSubmarine { get { return Is(s_submarines); } }
		public bool IsTrailer { get { return Is(s_trailers); } }
		/// <summary>
		/// IsVehicle is checked first, so the class query is skipped for models that are not
		/// vehicles.
		/// </summary>
		public bool IsVan { get { return IsVehicle && VClass == 12 /* Vans */; } }
		public bool IsOffroadVehicle { get { return IsVehicle && VClass == 9 /* Off-road vehicles */; } }
		public bool IsEmergencyVehicle { get { return IsVehicle && VClass == 18 /* Emergency (ambulance, police, etc) */; } }
		public bool IsElectricVehicle { get { return Is(s_electric); } }
		public bool IsBus { get { return Is(s_buses); } }
		public bool IsBigVehicle
		{
			get
			{
				if (!IsVehicle) return false;
				int vc = VClass;
				// A Service class vehicle counts as big only if it is also in the bus list.
				if (vc == 10 /* Industrial */ || (vc == 17 /* Service */ && IsBus) || vc == 19 /* Military */ || vc == 20 /* Commercial */) return true;
				// Otherwise the length along Y decides. A rear Y of -2.5 and a front Y of 6.0 give
				// 8.5, which is over 8, so the model is big.
				GetDimensions(out Vector3 r, out Vector3 f); return f.Y - r.Y > 8f;
			}
		}
		public bool IsLawEnforcementVehicle { get { return Is(s_lawEnforcement); } }

		public int NumberOfSeats { get { return N.I("GET_VEHICLE_MODEL_NUMBER_OF_SEATS", m_hash); } }

		/// <summary>
		/// Each component is the size along that axis, the front-top-right corner minus the
		/// rear-bottom-left corner.
		/// </summary>
		public Vector3 Dimensions { get { GetDimensions(out Vector3 a, out Vector3 b); return b - a; } }
		public unsafe void GetDimensions(out Vector3 rearBottomLeft, out Vector3 frontTopRight)
		{
			// Each buffer has three 8-byte slots. They are zeroed first because stackalloc memory
			// is not guaranteed to be cleared, so a slot the native leaves unwritten reads as
			// zero.
			ulong* a = stackalloc ulong[3], b = stackalloc ulong[3];
			for (int i = 0; i < 3; i++) a[i] = 0UL;
			for (int i = 0; i < 3; i++) b[i] = 0UL;
			N.Do("GET_MODEL_DIMENSIONS", m_hash, new NativeArgument((void*)a), new NativeArgument((void*)b));
			rearBottomLeft = N.Vec(a); frontTopRight = N.Vec(b);
		}

		public void Load() { N.Do("REQUEST_MODEL", m_hash); }
		/// <summary>
		/// Returns at once for a model that is not in the CD image, so it never waits on a model
		/// that cannot load. The hash is copied to a local for the lambda, as in Is.
		/// LoadCollisionAndWait has no such check.
		/// </summary>
		public void LoadAndWait() { if (!IsInCdImage) return; Load(); uint m = m_hash; N.Wait(() => N.B("HAS_MODEL_LOADED", m), 10000); }
		public void LoadCollision() { N.Do("REQUEST_COLLISION_FOR_MODEL", m_hash); }
		public void LoadCollisionAndWait() { LoadCollision(); uint m = m_hash; N.Wait(() => N.B("HAS_COLLISION_FOR_MODEL_LOADED", m), 10000); }
		public void Dismiss() { N.Do("SET_MODEL_AS_NO_LONGER_NEEDED", m_hash); }

		// IHashedAsset
		public uint Hash { get { return m_hash; } }

		public override string ToString() { return Name; }
		/// <summary>
		/// Equality uses only the hash, so new Model("adder") equals a Model made from
		/// Game.Joaat("adder").
		/// </summary>
		public override bool Equals(object obj) { return obj is Model && ((Model)obj).m_hash == m_hash; }
		public override int GetHashCode() { return (int)m_hash; }
		public static bool operator ==(Model left, Model right) { return left.m_hash == right.m_hash; }
		public static bool operator !=(Model left, Model right) { return left.m_hash != right.m_hash; }
		public Model(uint hash) { m_hash = hash; }
		public Model(string modelName) { m_hash = Game.Joaat(modelName); }
		/// <summary>
		/// These conversions let a model name string or a raw hash be passed wherever a Model is
		/// expected. A string is hashed on conversion.
		/// </summary>
		public static implicit operator Model(string modelName) { return new Model(modelName); }
		public static implicit operator Model(uint hash) { return new Model(hash); }
		public static implicit operator uint(Model model) { return model.m_hash; }
	}

	public class Object : Entity
	{
		/// <summary>
		/// Wraps an entity handle that already exists, without spawning anything.
		/// </summary>
		protected internal Object(PoolHandle handle) { Handle = handle; }
		/// <summary>
		/// Initializes a new instance of <see cref="Object"/> with the specified model, position and heading.
		/// </summary>
		/// <param name="model">The model of the object.</param>
		/// <param name="position">The position to spawn the object at.</param>
		/// <param name="heading">The direction the object will face, initially.</param>
		public Object(Model model, Vector3 position, float heading)
		{
			// The model must be loaded before CREATE_OBJECT. It is released only after the object
			// exists and its heading is set.
			N.LoadModel(model.Hash);
			Handle = (PoolHandle)N.U("CREATE_OBJECT", model.Hash, position.X, position.Y, position.Z, false, true, false);
			N.Do("SET_ENTITY_HEADING", Handle.Value, heading);
			N.Do("SET_MODEL_AS_NO_LONGER_NEEDED", model.Hash);
			World.Register(this); MarkCreated();
		}
		/// <summary>
		/// Initializes a new instance of <see cref="Object"/> with the specified model and position.
		/// </summary>
		/// <param name="model">The model of the object.</param>
		/// <param name="position">The position to spawn the object at.</param>
		public Object(Model model, Vector3 position) : this(model, position, 0.0f) { }
	}


	public class ObjectPoolEnumerator : SimplePoolEnumerator<Object>
	{
		public ObjectPoolEnumerator(ulong pool) : base(0UL) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: ObjectPoolEnumerator constructor isn't available yet"); }
		protected override bool IsItemValid(ulong address) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: ObjectPoolEnumerator.IsItemValid isn't available yet"); }
		protected override IHandleable GetHandleableByAddress(ulong address) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: ObjectPoolEnumerator.GetHandleableByAddress isn't available yet"); }
	}

	public static class OperatingSystemInfo
	{
		public static string EditionName
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OperatingSystemInfo.EditionName isn't available yet");
			}
		}

		public static WindowsEdition Edition
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OperatingSystemInfo.Edition isn't available yet");
			}
		}

		public static string FriendlyName
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OperatingSystemInfo.FriendlyName isn't available yet");
			}
		}

		public static bool Is64Bit
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OperatingSystemInfo.Is64Bit isn't available yet");
			}
		}

		public static System.Version VersionNumber
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OperatingSystemInfo.VersionNumber isn't available yet");
			}
		}

		public static WindowsVersion Version
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OperatingSystemInfo.Version isn't available yet");
			}
		}

		public static PlatformID Platform
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OperatingSystemInfo.Platform isn't available yet");
			}
		}
	}

	public class OnscreenPromptButtonClickedEventArgs : EventArgs
	{
		public object Parameter
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OnscreenPromptButtonClickedEventArgs.Parameter isn't available yet");
			}
		}

		public DialogResult Result
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: OnscreenPromptButtonClickedEventArgs.Result isn't available yet");
			}
		}

		public OnscreenPromptButtonClickedEventArgs(DialogResult result, object parameter)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: OnscreenPromptButtonClickedEventArgs constructor isn't available yet");
		}
	}

}

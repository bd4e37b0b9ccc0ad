using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Rage
{
    /// <summary>
    /// A ped in the game world.
    /// </summary>
    public class Ped : Entity
    {
        private PedInventory m_inventory;
        private TaskInvoker m_tasks;

        protected internal Ped(PoolHandle handle)
        {
            Handle = handle;
        }

        unsafe
        uint h { get { return Handle.Value; } }

        private unsafe void Create(uint hash, Vector3 position, float heading)
        {
            // Throws if the model can't be loaded, so no handle or registration exists for this
            // instance when that happens.
            if (!N.LoadModel(hash))
            {
                throw new ArgumentException(string.Format("The model 0x{0:X8} can't be loaded", hash));
            }

            // Spawns the ped as type 26. Handle must be assigned before World.Register, because
            // registration depends on it.
            Handle = (PoolHandle)N.U("CREATE_PED", 26, hash, position.X, position.Y, position.Z, heading, false, true);

            // The model is released once the ped exists. The spawned ped keeps its model, and this
            // only lets the game unload it later.
            N.Do("SET_MODEL_AS_NO_LONGER_NEEDED", hash);

            World.Register(this);
            MarkCreated();
        }

        private unsafe void CreateRandom(Vector3 position, float heading)
        {
            Handle = (PoolHandle)N.U("CREATE_RANDOM_PED", position.X, position.Y, position.Z);
            // Random peds are marked as mission entities so the game keeps them alive until this
            // wrapper deletes them.
            N.Do("SET_ENTITY_AS_MISSION_ENTITY", h, true, true);
            // Heading is applied after spawning, because this native takes only a position.
            N.Do("SET_ENTITY_HEADING", h, heading);

            World.Register(this);
            MarkCreated();
        }

        /// <summary>
        /// Creates a ped of the given model at the specified position and heading.
        /// </summary>
        /// <param name="model">The model of the ped.</param>
        /// <param name="position">The spawn position.</param>
        /// <param name="heading">The spawn heading.</param>
        public Ped(Model model, Vector3 position, float heading)
        {
            Create(model.Hash, position, heading);
        }

        /// <summary>
        /// Creates a random ped at the specified position and heading.
        /// </summary>
        /// <param name="position">The spawn position.</param>
        /// <param name="heading">The spawn heading.</param>
        public Ped(Vector3 position, float heading)
        {
            CreateRandom(position, heading);
        }

        /// <summary>
        /// Creates a random ped at the specified position.
        /// </summary>
        /// <param name="position">The spawn position.</param>
        public Ped(Vector3 position)
        {
            CreateRandom(position, 0);
        }

        /// <summary>
        /// Creates a random ped near the player character.
        /// </summary>
        public Ped()
        {
            // Spawns within 5 units of the player character on the horizontal plane. If there is
            // no character, it spawns at the world origin.
            CreateRandom(Game.LocalPlayer.Character?.Position.Around2D(5) ?? Vector3.Zero, 0);
        }

        /// <summary>
        /// Creates a ped of a random model that evaluates to true with the specified predicate at the specified position and heading.
        /// If no such model exists, a random ped will be created instead.
        /// </summary>
        /// <param name="modelPredicate">A predicate that evaluates to true for the desired model.</param>
        /// <param name="position">The spawn position.</param>
        /// <param name="heading">The spawn heading.</param>
        public Ped(Predicate<Model> modelPredicate, Vector3 position, float heading)
        {
            // The predicate runs against every known ped model. If none match, a random ped is
            // created instead of throwing.
            Model[] models = Model.PedModels.Where(m => modelPredicate(m)).ToArray();
            if (models.Length == 0)
            {
                CreateRandom(position, heading);
            }
            else
            {
                Create(models[M.Random.Next(models.Length)].Hash, position, heading);
            }
        }

        /// <summary>
        /// Creates a ped of a random model that evaluates to true with the specified predicate at the specified position.
        /// If no such model exists, a random ped will be created instead.
        /// </summary>
        /// <param name="modelPredicate">A predicate that evaluates to true for the desired model.</param>
        /// <param name="position">The spawn position.</param>
        public Ped(Predicate<Model> modelPredicate, Vector3 position) : this(modelPredicate, position, 0)
        {
        }

        #region Functions

        /// <summary>
        /// Clears all tasks and deletes the ped from the world.
        /// </summary>
        public override void Delete()
        {
            // A ped still in a vehicle has its tasks cleared immediately before deletion. The h !=
            // 0 check skips the native query when there is no handle.
            if ((h != 0) && N.B("IS_PED_IN_ANY_VEHICLE", h, false))
            {
                // Ends the vehicle task at once so the ped is not left mid-task when the entity is
                // removed.
                N.Do("CLEAR_PED_TASKS_IMMEDIATELY", h);
            }
            uint handle = h;
            base.Delete();
            // The values stored by handle go with the ped, so a ped that later receives the same
            // handle starts from the defaults.
            lock (s_movement) s_movement.Remove(handle);
            lock (s_decision) s_decision.Remove(handle);
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Backs CanBeKnockedOffBikes. It reflects only what has been set through that property,
        /// starting from true.
        /// </summary>
        bool m_knockOff = true;

        #endregion

        #region Native properties (and their helpers)

        /// <summary>
        /// Static caches shared by all Ped instances and keyed by handle value. Access is always
        /// taken under a lock on the dictionary itself.
        /// </summary>
        private static readonly Dictionary<uint, string> s_movement = new Dictionary<uint, string>();
        static readonly Dictionary<uint, uint> s_decision = new Dictionary<uint, uint>();

        /// <summary>
        /// Makes the ped turn to face the specified position.
        /// </summary>
        /// <param name="position">The global position in the world the ped should turn to face.</param>
        public override void Face(Vector3 position)
        {
            // The turn task is given 1000 as its duration, so the ped turns for that long and then
            // the task ends.
            N.Do("TASK_TURN_PED_TO_FACE_COORD", h, position.X, position.Y, position.Z, 1000);
        }

        /// <summary>
        /// The perception accuracy of the ped, where 0 means missing all shots and 100 means never missing.
        /// </summary>
        public int Accuracy
        {
            get { return N.I("GET_PED_ACCURACY", h); }
            set { N.Do("SET_PED_ACCURACY", h, value); }
        }

        /// <summary>
        /// The ped's alertness, where 0 is relaxed and 3 is the most alert.
        /// </summary>
        public int Alertness
        {
            get { return N.I("GET_PED_ALERTNESS", h); }
            set { N.Do("SET_PED_ALERTNESS", h, value); }
        }

        /// <summary>
        /// The ped's armor.
        /// </summary>
        public int Armor
        {
            get { return N.I("GET_PED_ARMOUR", h); }
            set { N.Do("SET_PED_ARMOUR", h, value); }
        }

        /// <summary>
        /// The amount of money the ped carries.
        /// </summary>
        public int Money
        {
            get { return N.I("GET_PED_MONEY", h); }
            set { N.Do("SET_PED_MONEY", h, value); }
        }

        /// <summary>
        /// Whether the ped has blocked permanent events, for example whether it can respond to physical contact.
        /// </summary>
        public bool BlockPermanentEvents
        {
            set { N.Do("SET_BLOCKING_OF_NON_TEMPORARY_EVENTS", h, value); }
        }

        /// <summary>
        /// Whether the ped can attack its friends.
        /// </summary>
        public bool CanAttackFriendlies
        {
            set { N.Do("SET_CAN_ATTACK_FRIENDLY", h, value, false); }
        }

        /// <summary>
        /// Whether the ped is knocked off bikes if shot, punched or rammed into.
        /// </summary>
        public bool CanBeKnockedOffBikes
        {
            get { return m_knockOff; }
            // The native's flag is the inverse of this property, so true is passed as 0. The
            // backing field caches the last value set, because it is never read back from the
            // game; it starts as true.
            set { m_knockOff = value; N.Do("SET_PED_CAN_BE_KNOCKED_OFF_VEHICLE", h, value ? 0 : 1); }
        }

        /// <summary>
        /// Whether the ped can be pulled out of vehicles if shot by the player.
        /// </summary>
        public bool CanBePulledOutOfVehicles
        {
            set { N.Do("SET_PED_CAN_BE_DRAGGED_OUT", h, value); }
        }

        /// <summary>
        /// Whether the ped can be targetted by other peds and by the player.
        /// </summary>
        public bool CanBeTargetted
        {
            set { N.Do("SET_PED_CAN_BE_TARGETTED", h, value); }
        }

        /// <summary>
        /// Whether the ped can only be damaged by the player.
        /// </summary>
        public bool CanOnlyBeDamagedByPlayer
        {
            set { N.Do("SET_ENTITY_ONLY_DAMAGED_BY_PLAYER", h, value); }
        }

        /// <summary>
        /// Whether the ped can play ambient idle animations or break out of idle tasks.
        /// </summary>
        public bool CanPlayAmbientAnimations
        {
            set { N.Do("SET_PED_CAN_PLAY_AMBIENT_ANIMS", h, value); }
        }

        /// <summary>
        /// Whether the ped can play gestures and can go into cover when peeking.
        /// </summary>
        public bool CanPlayGestureAnimations
        {
            set { N.Do("SET_PED_CAN_PLAY_GESTURE_ANIMS", h, value); }
        }

        /// <summary>
        /// Whether the ped can go into a temporary state of partial or full ragdoll.
        /// </summary>
        public bool CanRagdoll
        {
            get { return N.B("CAN_PED_RAGDOLL", h); }
            set { N.Do("SET_PED_CAN_RAGDOLL", h, value); }
        }

        /// <summary>
        /// Whether the ped's arm IK is enabled.
        /// </summary>
        public bool IsArmIkEnabled
        {
            set { N.Do("SET_PED_CAN_ARM_IK", h, value); }
        }

        /// <summary>
        /// Whether the ped generates any pain audio.
        /// </summary>
        public bool IsPainAudioEnabled
        {
            // The native disables audio, so the value is inverted to make true mean pain audio
            // plays.
            set { N.Do("DISABLE_PED_PAIN_AUDIO", h, !value); }
        }

        /// <summary>
        /// Whether the ped's tasks are not automatically cleared when it gets shot or similar events happen.
        /// </summary>
        public bool KeepTasks
        {
            set { N.Do("SET_PED_KEEP_TASK", h, value); }
        }

        /// <summary>
        /// The ped's hearing range in metres.
        /// </summary>
        public float HearingRange
        {
            set { N.Do("SET_PED_HEARING_RANGE", h, value); }
        }

        /// <summary>
        /// The ped's vision range in metres.
        /// </summary>
        public float VisionRange
        {
            set { N.Do("SET_PED_SEEING_RANGE", h, value); }
        }

        /// <summary>
        /// The ped's voice name that affects their ambient speech
        /// </summary>
        public string Voice
        {
            // A null voice name is sent as an empty string.
            set { N.Do("SET_AMBIENT_VOICE_NAME", h, value ?? ""); }
        }

        #endregion

        #region Native methods

        /// <summary>
        /// Clears blood damage on the ped.
        /// </summary>
        public void ClearBlood()
        {
            N.Do("CLEAR_PED_BLOOD_DAMAGE", h);
        }

        /// <summary>
        /// Clears data about the last vehicle used by the ped.
        /// </summary>
        public void ClearLastVehicle()
        {
            // Clears the ped's config flag 33 to drop its last-vehicle data.
            N.Do("SET_PED_CONFIG_FLAG", h, 33, false);
        }

        /// <summary>
        /// Creates a copy of the ped.
        /// </summary>
        /// <returns>The copy, or null if it could not be created.</returns>
        public Ped Clone()
        {
            // The raw clone handle is passed through World.HandleToObject, so a failed clone gives
            // null instead of a wrapper. MarkCreated is then called only when a wrapper exists.
            Ped clone = World.HandleToObject(typeof(Ped), N.U("CLONE_PED", h, false, false, true)) as Ped;
            clone?.MarkCreated();
            return clone;
        }

        /// <summary>
        /// Creates a copy of the ped with the specified heading.
        /// </summary>
        /// <param name="heading">The heading of the copy.</param>
        /// <returns>The copy, or null if it could not be created.</returns>
        public Ped Clone(float heading)
        {
            Ped clone = Clone();
            if (clone != null)
            {
                // The clone keeps the source ped's heading until this assignment overrides it.
                clone.Heading = heading;
            }
            return clone;
        }

        /// <summary>
        /// Gets this ped's combat target.
        /// </summary>
        public Ped CombatTarget
        {
            get { return World.HandleToObject(typeof(Ped), N.U("GET_PED_TARGET_FROM_COMBAT_PED", h, 0)) as Ped; }
        }

        /// <summary>
        /// Gets the vehicle the ped is currently in.
        /// </summary>
        public Vehicle CurrentVehicle
        {
            // The vehicle is only fetched while the ped is in one, so this returns null on foot
            // and never falls back to the last vehicle.
            get { return N.B("IS_PED_IN_ANY_VEHICLE", h, false) ? World.HandleToObject(typeof(Vehicle), N.U("GET_VEHICLE_PED_IS_IN", h, false)) as Vehicle : null; }
        }

        /// <summary>
        /// Gets the last vehicle that this ped was in.
        /// </summary>
        public Vehicle LastVehicle
        {
            get { return World.HandleToObject(typeof(Vehicle), N.U("GET_VEHICLE_PED_IS_IN", h, true)) as Vehicle; }
        }

        /// <summary>
        /// Gets the vehicle that this ped is trying to enter.
        /// </summary>
        public Vehicle VehicleTryingToEnter
        {
            get { return World.HandleToObject(typeof(Vehicle), N.U("GET_VEHICLE_PED_IS_TRYING_TO_ENTER", h)) as Vehicle; }
        }

        /// <summary>
        /// Gets the seat index of the seat this ped is currently trying to enter.
        /// </summary>
        public int SeatIndexTryingToEnter
        {
            get { return N.I("GET_SEAT_PED_IS_TRYING_TO_ENTER", h); }
        }

        /// <summary>
        /// Gets or sets this ped's personality it is set by. Use in <see cref="DecisionMakers"/>.
        /// </summary>
        public DecisionMaker DecisionMaker
        {
            get
            {
                lock (s_decision)
                {
                    // Peds with no cached entry report the default decision maker. The value comes
                    // only from what was assigned through this setter, not from the game.
                    return new DecisionMaker(s_decision.TryGetValue(h, out uint hash) ? hash : Game.Joaat("DEFAULT"));
                }
            }
            set
            {
                // The cache is static and keyed by raw handle, so every wrapper for the same ped
                // shares one entry. Entries are removed only when the ped is deleted.
                lock (s_decision)
                    s_decision[h] = value.Hash;
                N.Do("SET_DECISION_MAKER", h, value.Hash);
            }
        }

        /// <summary>
        /// Gets the rig Bone ID.
        /// </summary>
        /// <param name="boneId">The Bone to get the Bone ID.</param>
        public int GetBoneIndex(PedBoneId boneId)
        {
            // The enum is narrowed to 16 bits before widening, so only the low 16 bits of the bone
            // ID reach the native.
            return N.I("GET_PED_BONE_INDEX", h, (int)(ushort)boneId);
        }

        /// <summary>
        /// Gets the world position for the given rig bone.
        /// </summary>
        public Vector3 GetBonePosition(PedBoneId boneId)
        {
            return N.V("GET_PED_BONE_COORDS", h, (int)(ushort)boneId, 0f, 0f, 0f);
        }

        /// <summary>
        /// Determines whether the specified Ped bone ID is valid.
        /// </summary>
        public bool IsBoneValid(PedBoneId boneId)
        {
            // A bone index of -1 means the rig has no such bone.
            return GetBoneIndex(boneId) != -1;
        }

        /// <summary>
        /// Gets the number of drawable variations for the specified ped component.
        /// </summary>
        /// <param name="componentIndex">The component index (0-11).</param>
        /// <returns>The number of available drawable variations.</returns>
        public int GetDrawableVariationCount(int componentIndex)
        {
            return N.I("GET_NUMBER_OF_PED_DRAWABLE_VARIATIONS", h, componentIndex);
        }

        /// <summary>
        /// Gets the number of texture variations for the specified ped component and drawable.
        /// </summary>
        /// <param name="componentIndex">The component index (0-11).</param>
        /// <param name="drawableIndex">The drawable index.</param>
        /// <returns>The number of available texture variations.</returns>
        public int GetTextureVariationCount(int componentIndex, int drawableIndex)
        {
            return N.I("GET_NUMBER_OF_PED_TEXTURE_VARIATIONS", h, componentIndex, drawableIndex);
        }

        /// <summary>
        /// Gets the current variation for a ped component.
        /// </summary>
        /// <param name="componentIndex">The component index (0-11).</param>
        /// <param name="drawableIndex">When this method returns, contains the drawable index.</param>
        /// <param name="drawableTextureIndex">When this method returns, contains the drawable texture index.</param>
        public void GetVariation(int componentIndex, out int drawableIndex, out int drawableTextureIndex)
        {
            drawableIndex = N.I("GET_PED_DRAWABLE_VARIATION", h, componentIndex);
            drawableTextureIndex = N.I("GET_PED_TEXTURE_VARIATION", h, componentIndex);
        }

        /// <summary>
        /// Sets the variation for a ped component.
        /// </summary>
        /// <param name="componentIndex">The component index (0-11).</param>
        /// <param name="drawableIndex">The drawable index.</param>
        /// <param name="drawableTextureIndex">The drawable texture index.</param>
        public void SetVariation(int componentIndex, int drawableIndex, int drawableTextureIndex)
        {
            N.Do("SET_PED_COMPONENT_VARIATION", h, componentIndex, drawableIndex, drawableTextureIndex, 0);
        }

        /// <summary>
        /// Resets all to default variations.
        /// </summary>
        public void ResetVariation()
        {
            N.Do("SET_PED_DEFAULT_COMPONENT_VARIATION", h);
        }

        /// <summary>
        /// Sets the all variations to random.
        /// </summary>
        public void RandomizeVariation()
        {
            N.Do("SET_PED_RANDOM_COMPONENT_VARIATION", h, 0);
        }

        internal static unsafe uint[] Nearby(string native, uint ped, int maximumCount)
        {
            // Clamps the requested count into 1..256, so zero or negative still asks for one
            // entity and anything above 256 is capped. For example, 0 becomes 1, 300 becomes 256
            // and 10 stays 10.
            int max = Math.Max(1, Math.Min(maximumCount, 256));
            // The buffer holds one header slot followed by max entity slots, so the stack block is
            // (max + 1) * 8 bytes, at most 2056 bytes at the 256 cap.
            ulong *data = stackalloc ulong[max + 1];
            // Every slot is zeroed before the call, so any slot the native leaves unwritten reads
            // back as 0 and is skipped below.
            for (int i = 0; i <= max; ++i)
            {
                data[i] = 0L;
            }
            *((long*)data) = max;

        	// The count written into the first slot tells the native how many entries it may fill.
        	// The -1 is passed as the final argument unchanged.
        	int found = N.I(native, ped, new Rage.Native.NativeArgument((void*)data), -1);
        	
			var main = new List<uint>();
			
			// Reads at most max entries even if the native reports more, so the loop never runs
			// past the buffer. A negative or zero count gives an empty result.
			for (int i = 0; i < Math.Min(found, max); ++i)
			{
				// Entity slots start at index 1 because index 0 holds the count header, and only
				// the low 32 bits of each 64-bit slot are taken as the handle.
				uint entityFound = (uint)data[i + 1];
        		// Zero handles are dropped, so the returned array can be shorter than the reported
        		// count.
        		if (entityFound != 0) {
					main.Add(entityFound);
        		}
			}
			return main.ToArray();
        }

        /// <summary>
        /// Gets the peds nearby the ped.
        /// </summary>
        /// <param name="maximumCount">The maximum number of peds to retrieve.</param>
        /// <returns>An array of peds nearby the ped.</returns>
        public Ped[] GetNearbyPeds(int maximumCount)
        {
            return Nearby("GET_PED_NEARBY_PEDS", h, maximumCount)
                .Select(x => World.HandleToObject(typeof(Ped), x) as Ped)
                .Where(p => p != null).ToArray();
        }

        /// <summary>
        /// Gets the vehicles nearby the ped.
        /// </summary>
        /// <param name="maximumCount">The maximum number of vehicles to retrieve.</param>
        /// <returns>An array of vehicles nearby the ped.</returns>
        public Vehicle[] GetNearbyVehicles(int maximumCount)
        {
            return Nearby("GET_PED_NEARBY_VEHICLES", h, maximumCount)
                .Select(x => World.HandleToObject(typeof(Vehicle), x) as Vehicle)
                .Where(v => v != null).ToArray();
        }

        /// <summary>
        /// Gives the ped the helmet with the corresponding parameters.
        /// </summary>
        /// <param name="canBeRemovedByPed">Whether the ped can remove the helmet or not.</param>
        /// <param name="helmetType">The type of helmet to give, use <see cref="HelmetTypes"/> helmet types.</param>
        /// <param name="textureIndex">Use any value that's between <c>0 (default)</c> and <c>-1 (random)</c>.</param>
        public void GiveHelmet(bool canBeRemovedByPed, HelmetTypes helmetType, int textureIndex)
        {
            // The native takes the opposite flag, so the value is inverted to mean "cannot be
            // removed".
            N.Do("GIVE_PED_HELMET", h, !canBeRemovedByPed, (int)helmetType, textureIndex);
        }

        /// <summary>
        /// Removes the helmet from the ped.
        /// </summary>
        /// <param name="instantly">Whether the helmet should be removed instantly or not.</param>
        public void RemoveHelmet(bool instantly)
        {
            N.Do("REMOVE_PED_HELMET", h, instantly);
        }

        /// <summary>
        /// Gets the ped's inventory where weapons can be managed.
        /// </summary>
        public PedInventory Inventory
        {
            // Created on first access and then reused for the lifetime of this wrapper.
            get { return m_inventory ?? (m_inventory = new PedInventory(this)); }
        }

        /// <summary>
        /// Gets the tasks this ped can carry out.
        /// </summary>
        public TaskInvoker Tasks
        {
            // Created on first access and then reused for the lifetime of this wrapper.
            get { return m_tasks ?? (m_tasks = new TaskInvoker(this)); }
        }

        #endregion

        #region Object State Queries

        /// <summary>
        /// Whether the ped is aiming.
        /// </summary>
        public bool IsAiming { get { return N.B("GET_PED_CONFIG_FLAG", h, 78, true); } }

        /// <summary>
        /// Whether the ped is currently talking.
        /// </summary>
        public bool IsAnySpeechPlaying { get { return N.B("IS_ANY_SPEECH_PLAYING", h); } }

        /// <summary>
        /// Whether the ped is bailing out of a vehicle.
        /// </summary>
        public bool IsBailingOutOfVehicle { get { return N.B("IS_PED_JUMPING_OUT_OF_VEHICLE", h); } }

        /// <summary>
        /// Whether the ped is getting jacked.
        /// </summary>
        public bool IsBeingJacked { get { return N.B("IS_PED_BEING_JACKED", h); } }

        /// <summary>
        /// Whether the ped is jacking another ped.
        /// </summary>
        public bool IsJacking { get { return N.B("IS_PED_JACKING", h); } }

        /// <summary>
        /// Gets the ped being jacked by this ped, or null if the ped is not jacking anyone.
        /// </summary>
        public Ped JackingTarget { get { return World.HandleToObject(typeof(Ped), N.U("GET_JACK_TARGET", h)) as Ped; } }

        /// <summary>
        /// Whether the ped is climbing.
        /// </summary>
        public bool IsClimbing { get { return N.B("IS_PED_CLIMBING", h); } }

        /// <summary>
        /// Whether the ped is in handcuffs.
        /// </summary>
        public bool IsCuffed { get { return N.B("IS_PED_CUFFED", h); } }

        /// <summary>
        /// Whether the ped is doing a driveby.
        /// </summary>
        public bool IsDoingDriveby { get { return N.B("IS_PED_DOING_DRIVEBY", h); } }

        /// <summary>
        /// Whether the ped is falling.
        /// </summary>
        public bool IsFalling { get { return N.B("IS_PED_FALLING", h); } }

        /// <summary>
        /// Whether the ped is a male.
        /// </summary>
        public bool IsMale { get { return N.B("IS_PED_MALE", h); } }

        /// <summary>
        /// Whether the ped is a female.
        /// </summary>
        public bool IsFemale { get { return !N.B("IS_PED_MALE", h); } }

        /// <summary>
        /// Whether the ped is fleeing.
        /// </summary>
        public bool IsFleeing { get { return N.B("IS_PED_FLEEING", h); } }

        /// <summary>
        /// Whether the ped is entering a vehicle.
        /// </summary>
        public bool IsGettingIntoVehicle { get { return N.B("IS_PED_GETTING_INTO_A_VEHICLE", h); } }

        /// <summary>
        /// Whether the ped is getting up from the ground after ragdoll.
        /// </summary>
        public bool IsGettingUp { get { return N.B("IS_PED_GETTING_UP", h); } }

        /// <summary>
        /// Whether the ped has a goto into cover task running.
        /// </summary>
        public bool IsGoingIntoCover { get { return N.B("IS_PED_GOING_INTO_COVER", h); } }

        /// <summary>
        /// Whether the ped is human.
        /// </summary>
        public bool IsHuman { get { return N.B("IS_PED_HUMAN", h); } }

        /// <summary>
        /// Whether the ped is aboard an air vehicle.
        /// </summary>
        public bool IsInAirVehicle { get { return N.B("IS_PED_IN_FLYING_VEHICLE", h); } }

        /// <summary>
        /// Whether the ped is in any police (emergency) vehicle.
        /// </summary>
        public bool IsInAnyPoliceVehicle { get { return N.B("IS_PED_IN_ANY_POLICE_VEHICLE", h); } }

        /// <summary>
        /// Checks whether the ped is in any vehicle.
        /// </summary>
        /// <param name="atGetIn">Whether or not the ped just got in the vehicle or if the ped is currently getting into a vehicle.</param>
        public bool IsInAnyVehicle(bool atGetIn)
        {
            return N.B("IS_PED_IN_ANY_VEHICLE", h, atGetIn);
        }

        /// <summary>
        /// Checks whether the ped is in the specified vehicle
        /// </summary>
        /// <param name="vehicle">The vehicle to check.</param>
        /// <param name="atGetIn">Whether or not the ped just got in the vehicle or is currently getting into a vehicle.</param>
        public bool IsInVehicle(Vehicle vehicle, bool atGetIn)
        {
            return N.B("IS_PED_IN_VEHICLE", h, N.H(vehicle), atGetIn);
        }

        /// <summary>
        /// Whether the ped is in combat.
        /// </summary>
        public bool IsInCombat { get { return N.B("IS_PED_IN_COMBAT", h, 0); } }

        /// <summary>
        /// Whether the ped is in combat against the specified ped.
        /// </summary>
        public bool IsInCombatAgainst(Ped target)
        {
            return N.B("IS_PED_IN_COMBAT", h, N.H(target));
        }

        /// <summary>
        /// Whether the ped is taking cover.
        /// </summary>
        public bool IsInCover { get { return N.B("IS_PED_IN_COVER", h, false); } }

        /// <summary>
        /// Whether the ped is in a helicopter.
        /// </summary>
        public bool IsInHelicopter { get { return N.B("IS_PED_IN_ANY_HELI", h); } }

        /// <summary>
        /// Whether the ped is in any melee combat (e.g. melee or punching).
        /// </summary>
        public bool IsInMeleeCombat { get { return N.B("IS_PED_IN_MELEE_COMBAT", h); } }

        /// <summary>
        /// Whether the ped is in a boat.
        /// </summary>
        public bool IsInSeaVehicle { get { return N.B("IS_PED_IN_ANY_BOAT", h); } }

        /// <summary>
        /// Whether the ped is in stealth mode.
        /// </summary>
        public bool IsInStealthMode { get { return N.B("GET_PED_STEALTH_MOVEMENT", h); } }

        /// <summary>
        /// Whether the ped is in a writhing period.
        /// </summary>
        public bool IsInWrithe { get { return N.B("IS_PED_IN_WRITHE", h); } }

        /// <summary>
        /// Whether the ped is injured.
        /// </summary>
        public bool IsInjured { get { return N.B("IS_PED_INJURED", h); } }

        /// <summary>
        /// Whether the ped is jumping.
        /// </summary>
        public bool IsJumping { get { return N.B("IS_PED_JUMPING", h); } }

        /// <summary>
        /// Whether this ped is the character the local player is currently controlling.
        /// </summary>
        public bool IsLocalPlayer { get { return h != 0 && h == N.U("PLAYER_PED_ID"); } }

        /// <summary>
        /// Whether the ped is on a bike.
        /// </summary>
        public bool IsOnBike { get { return N.B("IS_PED_ON_ANY_BIKE", h); } }

        /// <summary>
        /// Whether the ped is on foot.
        /// </summary>
        public bool IsOnFoot { get { return N.B("IS_PED_ON_FOOT", h); } }

        /// <summary>
        /// Whether the ped is a passenger in a vehicle.
        /// </summary>
        public bool IsPassenger
        {
            get
            {
                Vehicle v = CurrentVehicle;
                // Seat -1 is the driver's seat, so the ped counts as a passenger when it is in a
                // vehicle and is not the one in that seat.
                return v != null && N.U("GET_PED_IN_VEHICLE_SEAT", N.H(v), -1, false) != h;
            }
        }

        /// <summary>
        /// Whether the ped is a player.
        /// </summary>
        public bool IsPlayer { get { return N.B("IS_PED_A_PLAYER", h); } }

        /// <summary>
        /// Whether the ped is in a temporary ragdoll state. In this state, tasks will still run and update.
        /// </summary>
        public bool IsRagdoll
        {
            get { return N.B("IS_PED_RAGDOLL", h); }
            set {
                // True ragdolls the ped for 60000 ms (minimum and maximum). False issues a 1 ms
                // ragdoll, which ends the current ragdoll almost at once instead of clearing it
                // directly.
                if (value)
                    N.Do("SET_PED_TO_RAGDOLL", h, 60000, 60000, 0, false, false, false);
                else
                    N.Do("SET_PED_TO_RAGDOLL", h, 1, 1, 0, false, false, false);
            }
        }

        /// <summary>
        /// Whether the ped is running (this also applies if the ped is sprinting).
        /// </summary>
        public bool IsRunning { get { return N.B("IS_PED_RUNNING", h); } }

        /// <summary>
        /// Whether the ped is shooting (this returns true even if the ped is not aiming).
        /// </summary>
        public bool IsShooting { get { return N.B("IS_PED_SHOOTING", h); } }

        /// <summary>
        /// Whether the ped is sprinting.
        /// </summary>
        public bool IsSprinting { get { return N.B("IS_PED_SPRINTING", h); } }

        /// <summary>
        /// Whether the ped is standing still. Only applies to detailed peds.
        /// </summary>
        public bool IsStill { get { return N.B("IS_PED_STILL", h); } }

        /// <summary>
        /// Whether the ped is standing still.
        /// </summary>
        public bool IsStopped { get { return N.B("IS_PED_STOPPED", h); } }

        /// <summary>
        /// Whether the ped is stunned.
        /// </summary>
        public bool IsStunned { get { return N.B("IS_PED_BEING_STUNNED", h, 0); } }

        /// <summary>
        /// Whether the ped is vaulting over an obstacle.
        /// </summary>
        public bool IsVaulting { get { return N.B("IS_PED_VAULTING", h); } }

        /// <summary>
        /// Whether the player is walking.
        /// </summary>
        public bool IsWalking { get { return N.B("IS_PED_WALKING", h); } }

        #endregion

        #region Object State Commands

        /// <summary>
        /// Makes the ped carry out death tasks (clears player wanted level if applicable, relationship events etc.) and sets its health to zero.
        /// </summary>
        public void Kill()
        {
            // Setting health to zero is what triggers the death handling described above.
            N.Do("SET_ENTITY_HEALTH", h, 0, 0);
        }

        /// <summary>
        /// Revives and clears tasks out.
        /// </summary>
        public void Resurrect()
        {
            N.Do("RESURRECT_PED", h);
            N.Do("REVIVE_INJURED_PED", h);
            // Health is restored to the ped's maximum after the revive calls, and tasks are
            // cleared last so the ped starts from an idle state.
            N.Do("SET_ENTITY_HEALTH", h, N.I("GET_ENTITY_MAX_HEALTH", h), 0);
            N.Do("CLEAR_PED_TASKS_IMMEDIATELY", h);
        }

        #endregion

        #region State Properties

        /// <summary>
        /// Gets the ID of the bone last damaged.
        /// </summary>
        public unsafe PedBoneId LastDamageBone
        {
            get
            {
                int id = 0;
                // The native writes the bone into id through a pointer. Its boolean result is
                // ignored, so id stays 0 if nothing is written.
                N.B("GET_PED_LAST_DAMAGE_BONE", h, new Rage.Native.NativeArgument(&id));
                // Only the low 16 bits of the written value are kept as the bone ID.
                return (PedBoneId)(ushort)id;
            }
        }

        /// <summary>
        /// Gets the walk style currently being used by this ped, or null for no walk style.
        /// </summary>
        public AnimationSet? MovementAnimationSet
        {
            get
            {
                // The walk style is read from a static cache keyed by raw handle, because the
                // value comes only from this setter and not from the game. A ped whose style was
                // never set here reports null.
                lock (s_movement)
                    return s_movement.TryGetValue(h, out string set) ? new AnimationSet(set) : (AnimationSet?)null;
            }
            set
            {
                // The cached name is updated under the lock before the native call, so the getter
                // reports the last style assigned through this property, not the style the game is
                // actually using.
                lock (s_movement)
                    if (value == null)
                        s_movement.Remove(h);
                    else
                        s_movement[h] = value.Value.Name;
                if (value == null)
                    N.Do("RESET_PED_MOVEMENT_CLIPSET", h, 0.0f);
                else
                {
                    // The clip set has to be loaded before it can be applied, and this call blocks
                    // until loading finishes.
                    value.Value.LoadAndWait();
                    // The 0.25 is the blend time passed to the native when switching to the new
                    // style.
                    N.Do("SET_PED_MOVEMENT_CLIPSET", h, value.Value.Name, 0.25f);
                }
            }
        }

        private static string SpeechParams(SpeechModifier modifier)
        {
            // Builds a native speech-parameter name from the enum member name. Each uppercase
            // letter gets an underscore in front, and every character is upper-cased. For example,
            // a member named ForceShouted becomes "SPEECH_PARAMS_FORCE_SHOUTED".
            var builder = new StringBuilder("SPEECH_PARAMS");
            string str = modifier.ToString();
            int i = 0;
            while (i < str.Length)
            {
                var c = str[i];
                if (char.IsUpper(c))
                {
                    builder.Append('_');
                }
                builder.Append(char.ToUpperInvariant(c));
                ++i;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Makes the ped speak, optionally with a voice.
        /// If no voice is used, the native (GTA V ped sound) voice will be used.
        /// </summary>
        /// <param name="voiceName">The name of the voice.</param>
        /// <param name="speechName">The speech.</param>
        /// <param name="number">The facial animation to use.</param>
        /// <param name="modifier">The speech modifier.</param>
        public void PlayAmbientSpeech(string voiceName, string speechName, int number, SpeechModifier modifier)
        {
            // A null or empty voice name falls back to the ped's own voice, while any other value
            // is passed as the voice to use.
            if (string.IsNullOrEmpty(voiceName))
            {
                N.Do("PLAY_PED_AMBIENT_SPEECH_NATIVE", h, speechName, SpeechParams(modifier), false);
            }
            else
            {
                N.Do("PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE", h, speechName, voiceName, SpeechParams(modifier), false);
            }
        }

        /// <summary>
        /// Makes the ped speak, using the <paramref name="useMegaphoneEffect"/> effect if necessary.
        /// This voice will be the GTA V ped (native) voice.
        /// </summary>
        /// <param name="speechName">The speech to say.</param>
        /// <param name="useMegaphoneEffect">Whether the megaphone effect should be used or not.</param>
        public void PlayAmbientSpeech(string speechName, bool useMegaphoneEffect)
        {
            N.Do("PLAY_PED_AMBIENT_SPEECH_NATIVE", h, speechName, useMegaphoneEffect ? "SPEECH_PARAMS_FORCE_MEGAPHONE" : "SPEECH_PARAMS_FORCE", false);
        }

        /// <summary>
        /// Makes the ped speak.
        /// The GTA V ped (native) voice will be used.
        /// </summary>
        /// <param name="speechName">The speech to say.</param>
        public void PlayAmbientSpeech(string speechName)
        {
            PlayAmbientSpeech(speechName, false);
        }

        /// <summary>
        /// Gets or sets the relationship group of this ped.
        /// </summary>
        public RelationshipGroup RelationshipGroup
        {
            get { return new RelationshipGroup(N.U("GET_PED_RELATIONSHIP_GROUP_HASH", h)); }
            set { N.Do("SET_PED_RELATIONSHIP_GROUP_HASH", h, value.Hash); }
        }

        /// <summary>
        /// Gets the seat index of the seat the ped is currently using in the vehicle it is currently in.
        /// </summary>
        public int SeatIndex
        {
            get
            {
                Vehicle v = CurrentVehicle;
                // -2 means not in any vehicle. It is also returned when the ped is not found in
                // any seat, for example while getting in or out.
                if (v == null)
                    return -2;
                uint hn = N.H(v);
                int max = N.I("GET_VEHICLE_MAX_NUMBER_OF_PASSENGERS", hn);
                // Scans from the driver's seat (-1) up through every passenger seat.
                for (int i = -1; i < max; ++i)
                {
                    if (N.U("GET_PED_IN_VEHICLE_SEAT", hn, i, false) == h)
                        return i;
                }
                return -2;
            }
        }

        /// <summary>
        /// Makes the ped targettable by the player or not.
        /// </summary>
        /// <param name="player">The player to set the targettability for. If null, targettability for the local player will get set.</param>
        /// <param name="value">True if the player is supposed to be allowed to target this ped, false if not.</param>
        public void SetTargetableByPlayer(Player player, bool value)
        {
            // A null player falls back to player index 0.
            N.Do("SET_PED_CAN_BE_TARGETTED_BY_PLAYER", h, player?.Index ?? 0, value);
        }

        /// <summary>
        /// Gives this ped a specific seat in a specific vehicle.
        /// </summary>
        /// <param name="vehicle">The vehicle the ped is to be warped into.</param>
        /// <param name="seatIndex">The seat that the ped is to seat in.</param>
        public void WarpIntoVehicle(Vehicle vehicle, int seatIndex)
        {
            N.Do("SET_PED_INTO_VEHICLE", h, N.H(vehicle), seatIndex);
        }

        #endregion
    }
}

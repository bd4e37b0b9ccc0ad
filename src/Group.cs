using System;
using Rage.Native;
namespace Rage {  
    /// <summary>
    /// Represents a group with peds, each group has an ID assigned internally.
    /// </summary>
    public sealed class Group : IHandleable, IEquatable<IHandleable> {
        /// <summary>
        /// Instructs group to dissolve once it gets far enough away from group's leader.
        /// </summary>
        public float DissolveDistance { set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.DissolveDistance isn't available yet"); } }
        /// <summary>
        /// Gets the group's <see cref="GroupFormation"/>.
        /// </summary>
        public GroupFormation Formation { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.Formation isn't available yet"); } }
        /// <summary>
        /// Gets the amount of peds part of this <see cref="Group"/>.
        /// </summary>
        public int Count { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.Count isn't available yet"); } }
        /// <summary>
        /// Gets an array containing all the members of this <see cref="Group"/>.
        /// </summary>
        public Ped[] Members { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.Members isn't available yet"); } }
        /// <summary>
        /// Gets or sets the leader for this <see cref="Group"/>.
        /// </summary>
        public Ped Leader { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.Leader isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.Leader isn't available yet"); } }
        /// <summary>
        /// Sets the group ped vehicle seat.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="index">The index.</param>
        public void SetPedMemberVehicleSeatIndex(Ped member, int index) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.SetPedMemberVehicleSeatIndex isn't available yet"); }
        /// <summary>
        /// Performs an implicit conversion from <see cref="Group"/> to <see cref="System.Boolean"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator bool(Group value) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.op_Implicit isn't available yet"); }
        /// <summary>
        /// Tests for equality between two objects.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns><c>true</c> if <paramref name="obj"/> is a non-null and a <see cref="Rage.Group" /> instance with the same underlying handle value as this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(IHandleable obj) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.Equals isn't available yet"); }
        /// <summary>
        /// Tests for structural equality between two objects.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns><c>true</c> if <paramref name="obj"/> is a non-null and a <see cref="Rage.Group" /> instance with the same underlying handle value as this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(Group obj) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.Equals isn't available yet"); }
        /// <summary>Determines whether the specified <see cref="Group" />s are equal.</summary>
        /// <param name="left">The first <see cref="Group"/> to compare.</param>
        /// <param name="right">The second <see cref="Group"/> to compare.</param>
        /// <returns>
        ///   <c>true</c> if both handles are equal; otherwise <c>false</c>.</returns>
        public static bool operator ==(Group left, Group right) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.op_Equality isn't available yet"); }
        /// <summary>Determines whether the specified <see cref="Group" />s are not equal.</summary>
        /// <param name="left">The first <see cref="Group"/> to compare.</param>
        /// <param name="right">The second <see cref="Group"/> to compare.</param>
        /// <returns>
        ///   <c>true</c> if both handles are not equal; otherwise <c>false</c>.</returns>
        public static bool operator !=(Group left, Group right) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Group.op_Inequality isn't available yet"); }

        /// <summary>
        /// The pool handle is cast to the unsigned group id the natives take, and every native call
        /// here casts it on to int.
        /// </summary>
        uint g => (uint)this.Handle.Value;
        /// <summary>
        /// The value of the internal handle for the <see cref="Group" />.
        /// </summary>
        public PoolHandle Handle { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="Group" /> class.
        /// </summary>
        /// <param name="handle">The handle.</param>
        internal Group(uint handle) {
            // The handle is wrapped as given. Nothing here checks that the group exists; IsValid
            // does that.
            Handle = handle;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Group" /> class.
        /// </summary>
        /// <param name="leader">The leader.</param>
        public Group(Ped leader) {
            // A new game group is created first, and its handle must be stored before the leader
            // is assigned, because that call reads it through g.
            this.Handle = (uint)N.I("CREATE_GROUP", 0);
            N.Do("SET_PED_AS_GROUP_LEADER", N.H(leader), (int)this.g);
        }
        /// <summary>
        /// Adds a ped to the group.
        /// </summary>
        /// <param name="ped">The ped.</param>
        public void AddMember(Ped ped) {
            // The ped is handed over as its native handle together with this group's id.
            N.Do("SET_PED_AS_GROUP_MEMBER", N.H(ped), (int)this.g);
        }
        /// <summary>
        /// Removes a ped from the group.
        /// </summary>
        /// <param name="ped">The ped.</param>
        public void RemoveMember(Ped ped) {
            // Removal goes by ped alone, so it takes the ped out of whatever group it is in, even
            // a group other than this one.
            N.Do("REMOVE_PED_FROM_GROUP", N.H(ped)); // this command doesn't need the group
        }
        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public void Delete() {
            // The handle is kept after deletion, so IsValid is the way to find out whether the
            // group still exists.
            N.Do("REMOVE_GROUP", (int)this.g);
        }
        /// <summary>
        /// Determines whether the specified ped is a member of this group.
        /// </summary>
        /// <param name="ped">The ped.</param>
        /// <returns>
        ///   <c>true</c> if the specified ped is member; otherwise, <c>false</c>.
        /// </returns>
        public bool IsMember(Ped ped) {
            return N.B("IS_PED_GROUP_MEMBER", N.H(ped), (int)this.g);
        }
        /// <summary>
        /// Determines whether this instance is a valid group.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid() {
            // This asks the game every time, so the result can change after Delete or when the
            // game drops the group.
            return N.B("DOES_GROUP_EXIST", (int)this.g);
        }
    }
}

using System;

using Rage.Native;

namespace Rage
{
    /// <summary>
    /// Represents a Ped Relationship Group
    /// </summary>
    /// <seealso href="http://gtaforums.com/topic/822314-relationship-groups/"/>
    public struct RelationshipGroup : IEquatable<RelationshipGroup>
    {
        uint m_hash;
        string m_name;

        /// <summary>
        /// Internal constructor from hash only.
        /// </summary>
        internal RelationshipGroup(uint hash)
        {
            this.m_hash = hash;
            this.m_name = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelationshipGroup"/> struct. If the group does not already exist, a new
        /// group will be created.
        /// </summary>
        /// <param name="name">Group's name</param>
        public unsafe RelationshipGroup(string name)
        {
            this.m_name = name;
            this.m_hash = Game.Joaat(name);
            // The group is looked up by the hash of its name; a new group is added only when none
            // exists under that hash.
            if (!N.B("DOES_RELATIONSHIP_GROUP_EXIST", m_hash))
            {
                uint newGroup = 0;
                N.Do("ADD_RELATIONSHIP_GROUP", name, new NativeArgument(&newGroup));
                // A zero out-value means the add did not report a group, so the name hash is kept
                // as the key.
                if (newGroup != 0)
                    this.m_hash = newGroup;
            }
        }

        /// <summary>
        /// Builds a value from the name hash without creating a group, so the built-in group
        /// properties never add groups.
        /// </summary>
        static RelationshipGroup Named(string name)
        {
            return new RelationshipGroup(Game.Joaat(name)) { m_name = name };
        }

        /// <summary>
        /// Hash key
        /// </summary>
        public uint Hash
        {
            get { return m_hash; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            // Groups built from a hash alone carry no name, so the hash is shown as eight
            // uppercase hex digits, e.g. 0x0000002A for 42.
            get { return m_name != null ? m_name : "0x" + m_hash.ToString("X8"); }
        }

        /// <summary>
        /// Compares the specified group to this group for equality.
        /// </summary>
        /// <param name="obj">The group.</param>
        public bool Equals(RelationshipGroup obj)
        {
            // Equality uses only the hash; two values with the same hash but a different or
            // missing name compare equal.
            return obj.m_hash == m_hash;
        }

        /// <summary>
        /// Checks to see if the specified object is equal to this group.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is RelationshipGroup)
                return ((RelationshipGroup)obj).m_hash == m_hash;
            return false;
        }

        /// <summary>
        /// Gets the hash code for this group.
        /// </summary>
        public override int GetHashCode()
        {
            // The unsigned hash is reinterpreted as int, so hashes above int.MaxValue give
            // negative hash codes; this keeps it consistent with equality.
            return (int)m_hash;
        }

        /// <summary>
        /// Gets the group's name.
        /// </summary>
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Checks to see if the left relationship group is the same as the right relationship group.
        /// </summary>
        public static bool operator ==(RelationshipGroup left, RelationshipGroup right)
        {
            return left.m_hash == right.m_hash;
        }

        /// <summary>
        /// Checks to see if the left relationship group is not the same as the right relationship group.
        /// </summary>
        public static bool operator !=(RelationshipGroup left, RelationshipGroup right)
        {
            return left.m_hash != right.m_hash;
        }

        /// <summary>
        /// Checks to see if a specific relationship group exists.
        /// </summary>
        /// <param name="hash">Relationship Group hash key</param>
        public static bool DoesRelationshipGroupExist(uint hash)
        {
            return N.B("DOES_RELATIONSHIP_GROUP_EXIST", hash);
        }

        /// <summary>
        /// Checks to see if a specific relationship group exists.
        /// </summary>
        /// <param name="name">Relationship Group Name</param>
        public static bool DoesRelationshipGroupExist(string name)
        {
            return N.B("DOES_RELATIONSHIP_GROUP_EXIST", Game.Joaat(name));
        }

        /// <summary>
        /// Implicit conversion operator from string, creates a new, or instantiates an existing <see cref="RelationshipGroup"/>
        /// </summary>
        /// <param name="relationshipGroupName">Relationship Group name</param>
        /// <returns><see cref="RelationshipGroup"/></returns>
        public static implicit operator RelationshipGroup(string relationshipGroupName)
        {
            // Converting a string has the same side effect as the constructor: it may add a new
            // group.
            return new RelationshipGroup(relationshipGroupName);
        }

        /// <summary>
        /// Set the relationship between two <see cref="RelationshipGroup"/>
        /// </summary>
        /// <param name="group"><see cref="RelationshipGroup"/></param>
        /// <param name="relationship"><see cref="Relationship"/>.</param>
        public void SetRelationshipWith(RelationshipGroup group, Relationship relationship)
        {
            // The relation is set from this group toward the given group only; the reverse
            // direction is not changed by this call.
            N.Do("SET_RELATIONSHIP_BETWEEN_GROUPS", (int)relationship, m_hash, group.m_hash);
        }

        #region Basegame relationship groups

        /// <summary>
        /// Each access builds a fresh value from the name hash and never checks that the group
        /// exists.
        /// </summary>
        public static RelationshipGroup FamilyTrevor { get { return Named("FAMILY_T"); } }
        public static RelationshipGroup FamilyFranklin { get { return Named("FAMILY_F"); } }
        public static RelationshipGroup FamilyMichael { get { return Named("FAMILY_M"); } }
        public static RelationshipGroup AmbientFriendEmpty { get { return Named("AMBIENT_FRIEND_EMPTY"); } }
        public static RelationshipGroup Gang10 { get { return Named("GANG_10"); } }
        public static RelationshipGroup Gang9 { get { return Named("GANG_9"); } }
        public static RelationshipGroup Gang2 { get { return Named("GANG_2"); } }
        public static RelationshipGroup Gang1 { get { return Named("GANG_1"); } }
        public static RelationshipGroup Deer { get { return Named("DEER"); } }
        public static RelationshipGroup DomesticAnimal { get { return Named("DOMESTIC_ANIMAL"); } }
        public static RelationshipGroup Prisoner { get { return Named("PRISONER"); } }
        public static RelationshipGroup Medic { get { return Named("MEDIC"); } }
        public static RelationshipGroup AggressiveInvestigate { get { return Named("AGGRESSIVE_INVESTIGATE"); } }
        public static RelationshipGroup GuardDog { get { return Named("GUARD_DOG"); } }
        public static RelationshipGroup Army { get { return Named("ARMY"); } }
        public static RelationshipGroup HatesPlayer { get { return Named("HATES_PLAYER"); } }
        public static RelationshipGroup AmbientGangHillbilly { get { return Named("AMBIENT_GANG_HILLBILLY"); } }
        public static RelationshipGroup AmbientGangWeicheng { get { return Named("AMBIENT_GANG_WEICHENG"); } }
        public static RelationshipGroup AmbientGangSalva { get { return Named("AMBIENT_GANG_SALVA"); } }
        public static RelationshipGroup AmbientGangCult { get { return Named("AMBIENT_GANG_CULT"); } }
        public static RelationshipGroup AmbientGangMarabunte { get { return Named("AMBIENT_GANG_MARABUNTE"); } }
        public static RelationshipGroup AmbientGangBallas { get { return Named("AMBIENT_GANG_BALLAS"); } }
        public static RelationshipGroup AmbientGangFamily { get { return Named("AMBIENT_GANG_FAMILY"); } }
        public static RelationshipGroup AmbientGangMexican { get { return Named("AMBIENT_GANG_MEXICAN"); } }
        public static RelationshipGroup AmbientGangLost { get { return Named("AMBIENT_GANG_LOST"); } }
        public static RelationshipGroup Fireman { get { return Named("FIREMAN"); } }
        public static RelationshipGroup PrivateSecurity { get { return Named("PRIVATE_SECURITY"); } }
        public static RelationshipGroup SecurityGuard { get { return Named("SECURITY_GUARD"); } }
        public static RelationshipGroup Cop { get { return Named("COP"); } }
        public static RelationshipGroup Player { get { return Named("PLAYER"); } }

        #endregion
    }
}

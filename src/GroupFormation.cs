using System;
namespace Rage {
    /// <summary>
    /// Represents the behaviour of a group.
    /// </summary>
    public class GroupFormation {
        /// <summary>
        /// Sets the minimum distance the peds will begin sprinting to catch up with the group's leader.
        /// </summary>
        public float SprintDistance { set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: GroupFormation.SprintDistance isn't available yet"); } }
        /// <summary>
        /// Sets how close the group peds should try to keep up with their <see cref="Group"/>'s leader.
        /// </summary>
        public float DistanceToLeader { set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: GroupFormation.DistanceToLeader isn't available yet"); } }
        /// <summary>
        /// Sets the type of formation in which the peds should stand when regrouping.
        /// </summary>
        public GroupFormationType Type { set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: GroupFormation.Type isn't available yet"); } }
        /// <summary>
        /// Resets the space between peds to the value it had when the game started.
        /// </summary>
        public void ResetSpacing() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: GroupFormation.ResetSpacing isn't available yet"); }
    }
}

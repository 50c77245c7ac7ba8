/*
 * Cluster node states, each with a Display name from EnumLocalization.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace Replay.Common.Contracts.Metadata.Cluster
{
    using Resources = Replay.Common.Contracts.Resources.EnumLocalization;

    /// <summary>
    /// DefaultValue only records Unknown as metadata; an uninitialized field still holds 0, which
    /// is Up.
    /// </summary>
    [DefaultValue(ClusterNodeState.Unknown)]
    public enum ClusterNodeState
    {
        [Display(Name = "ClusterNodeState_Up", ResourceType = typeof(Resources))] Up = 0,
        [Display(Name = "ClusterNodeState_Down", ResourceType = typeof(Resources))] Down = 1,
        [Display(Name = "ClusterNodeState_Paused", ResourceType = typeof(Resources))] Paused = 2,
        [Display(Name = "ClusterNodeState_Joining", ResourceType = typeof(Resources))] Joining = 3,
        /// <summary>
        /// Unknown is 6, so 4 and 5 have no name.
        /// </summary>
        [Display(Name = "ClusterNodeState_Unknown", ResourceType = typeof(Resources))] Unknown = 6,
    }
}

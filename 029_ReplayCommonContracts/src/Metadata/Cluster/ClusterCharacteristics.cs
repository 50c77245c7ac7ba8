/*
 * Bit flags for cluster characteristics, one bit each from 0 to 13; DefaultValue names None, which
 * is also zero.
 */
using System;
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [Flags]
    [DefaultValue(ClusterCharacteristics.None)]
    public enum ClusterCharacteristics
    {
        None = 0,
        /// <summary>
        /// Quorum | LocalQuorum gives 1 | 4 = 5.
        /// </summary>
        Quorum = 1 << 0,
        DeleteRequiresAllNodes = 1 << 1,
        LocalQuorum = 1 << 2,
        LocalQuorumDebug = 1 << 3,
        RequiresStateChangeReason = 1 << 4,
        BroadcastDelete = 1 << 5,
        SingleClusterInstance = 1 << 6,
        SingleGroupInstance = 1 << 7,
        CoexistInSharedVolumeGroup = 1 << 8,
        Preemptable = 1 << 9,
        MonitorDetach = 1 << 10,
        MonitorReattach = 1 << 11,
        OperationContext = 1 << 12,
        Clones = 1 << 13,
    }
}

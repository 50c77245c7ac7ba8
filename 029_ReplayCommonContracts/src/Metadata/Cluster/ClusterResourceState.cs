/*
 * Cluster resource states; values jump from 6 to 126, and zero is Inherited, not the declared
 * default StateUnknown.
 */
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DefaultValue(ClusterResourceState.StateUnknown)]
    public enum ClusterResourceState
    {
        Inherited = 0,
        Initializing = 1,
        Online = 2,
        Offline = 3,
        Failed = 4,
        StateUnknown = 6,
        CannotComeOnlineOnAnyNode = 126,
        CannotComeOnlineOnThisNode = 127,
        Pending = 128,
        OnlinePending = 129,
        OfflinePending = 130,
    }
}

/*
 * Resource group states; DefaultValue is StateUnknown (6), while an uninitialized value is Online.
 */
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DefaultValue(ClusterResourceGroupState.StateUnknown)]
    public enum ClusterResourceGroupState
    {
        Online = 0,
        Offline = 1,
        Failed = 2,
        PartialOnline = 3,
        Pending = 4,
        StateUnknown = 6,
    }
}

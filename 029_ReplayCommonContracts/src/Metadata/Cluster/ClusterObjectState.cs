/*
 * Cluster object states; DefaultValue names StateUnknown (6), but zero is StateUnavailable.
 */
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DefaultValue(ClusterObjectState.StateUnknown)]
    public enum ClusterObjectState
    {
        StateUnavailable = 0,
        Down = 1,
        Partitioned = 2,
        Up = 3,
        StateUnknown = 6,
    }
}

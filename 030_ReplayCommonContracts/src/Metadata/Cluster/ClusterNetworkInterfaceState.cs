/*
 * Interface states; the default value 0 is Unavailable, not Unknown (-1).
 */
namespace Replay.Common.Contracts.Metadata.Cluster
{
    public enum ClusterNetworkInterfaceState
    {
        Unknown = -1,
        Unavailable = 0,
        Failed = 1,
        Unreachable = 2,
        Up = 3
    }
}

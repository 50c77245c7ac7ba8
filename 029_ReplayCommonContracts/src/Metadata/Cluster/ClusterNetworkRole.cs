/*
 * Cluster network roles; None is both zero and the declared default.
 */
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DefaultValue(ClusterNetworkRole.None)]
    public enum ClusterNetworkRole
    {
        None,
        Cluster,
        Client,
        Both,
    }
}

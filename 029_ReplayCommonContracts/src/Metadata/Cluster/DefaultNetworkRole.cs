/*
 * Cluster network roles; InternalAndClient is 3, equal to InternalUse | ClientAccess, though there
 * is no Flags attribute.
 */
namespace Replay.Common.Contracts.Metadata.Cluster
{
    using global::System.ComponentModel;

    [DefaultValue(DefaultNetworkRole.ClusterNetworkRoleNone)]
    public enum DefaultNetworkRole
    {
        ClusterNetworkRoleNone = 0,
        ClusterNetworkRoleInternalUse = 1,
        ClusterNetworkRoleClientAccess = 2,
        ClusterNetworkRoleInternalAndClient = 3
    }
}

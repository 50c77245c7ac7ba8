/*
 * Cluster membership kinds; Nonmember is 0, so it is the default.
 */
namespace Replay.Core.Contracts.Clusters
{
	public enum ClusterMembershipType
	{
		Nonmember,
		ClusterNode,
		ClusterPublicAddress
	}
}

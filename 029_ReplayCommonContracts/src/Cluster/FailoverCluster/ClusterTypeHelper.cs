/*
 * Reduces an agent's cluster, Exchange and SQL metadata to one ClusterTypes value built by OR-ing
 * flags, so several flags can be set at once. The two public overloads differ only in which SQL
 * source they pass: the full SqlMetadata or the SqlSummaryMetadata, with null for the other. Every
 * flag depends on cluster metadata being present, so when it is null the result is None even if
 * Exchange or SQL data exist. For example, a started 2008 cluster whose Exchange server is in a
 * DAG yields Failover2008 | Exchange | DAG.
 */
using System.Linq;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Common.Contracts.Metadata.Sql;

namespace Replay.Common.Contracts.Cluster.FailoverCluster
{
    public static class ClusterTypeHelper
    {
        public static ClusterTypes GetClusterType(AgentMetadata metadata)
        {
            // Full metadata carries SqlMetadata, so the summary argument is null and only the
            // SqlMetadata halves of the SQL and SqlAG tests can match.
            return GetClusterType(metadata.ClusterMetadata, metadata.ExchangeMetadata, metadata.SqlMetadata, null);
        }

        public static ClusterTypes GetClusterType(AgentSummaryMetadata metadata)
        {
            // Summary metadata has no SqlMetadata, so here SqlAG can only come from a
            // SqlAvailabilityGroup among the cluster resources.
            return GetClusterType(metadata.ClusterMetadata, metadata.ExchangeMetadata, null, metadata.SqlSummaryMetadata);
        }

        private static ClusterTypes GetClusterType(ClusterSummaryMetadata clusterMetadata, ExchangeMetadata exchangeMetadata, SqlMetadata sqlMetadata, SqlSummaryMetadata sqlSummaryMetadata)
        {
            var clusterType = ClusterTypes.None;

            if (clusterMetadata != null)
            {
                // A version flag is added only while the cluster service is running, and cluster
                // types other than the three listed add nothing.
                if (clusterMetadata.HasCluster && clusterMetadata.IsClusterServiceStarted)
                {
                    switch (clusterMetadata.ClusterInfo.ClusterType)
                    {
                        case ClusterType.Cluster2003:
                            clusterType |= ClusterTypes.Failover2003;
                            break;
                        case ClusterType.Cluster2008:
                            clusterType |= ClusterTypes.Failover2008;
                            break;
                        case ClusterType.Cluster2012:
                            clusterType |= ClusterTypes.Failover2012;
                            break;
                        default:
                            break;
                    }
                }

                // CSV is checked independently of HasCluster and the service state, so it can be
                // set without any Failover flag.
                if (clusterMetadata.ClusterInfo != null && IsCsvCluster(clusterMetadata.ClusterInfo))
                {
                    clusterType |= ClusterTypes.CSV;
                }

                if (exchangeMetadata != null && exchangeMetadata.IsExchangeInstalled && exchangeMetadata.HasCluster)
                {
                    clusterType |= ClusterTypes.Exchange;
                    // Exchange is always added here, while the mapped kind may be None, which
                    // leaves the flags unchanged.
                    clusterType |= GetClusterTypeForExchange(exchangeMetadata.ExchangeServer.ClusterType);
                }

                if ((sqlMetadata != null && sqlMetadata.HasCluster) ||
                    (sqlSummaryMetadata != null && sqlSummaryMetadata.IsSqlServerInstalled && sqlSummaryMetadata.Instances.Any(x => x.IsClustered)))
                {
                    clusterType |= ClusterTypes.SQL;
                }

                if ((sqlMetadata != null && sqlMetadata.Instances.Any(x => x.HasAvailabilityGroups)) ||
                    (clusterMetadata.ClusterInfo != null && clusterMetadata.ClusterInfo.Resources != null && clusterMetadata.ClusterInfo.Resources.Any(x => x is SqlAvailabilityGroup)))
                {
                    clusterType |= ClusterTypes.SqlAG;
                }
            }

            return clusterType;
        }

        private static ClusterTypes GetClusterTypeForExchange(ExchangeClusterType clusterType)
        {
            switch (clusterType)
            {
                case ExchangeClusterType.CCR:
                    return ClusterTypes.CCR;
                case ExchangeClusterType.SCC:
                    return ClusterTypes.SCC;
                case ExchangeClusterType.DAG:
                    return ClusterTypes.DAG;
                default:
                    return ClusterTypes.None;
            }
        }

        private static bool IsCsvCluster(ClusterSummaryInfo clusterInfo)
        {
            if (!clusterInfo.EnableSharedVolumes)
            {
                return false;
            }

            return clusterInfo.Disks
                       .Where(disk => disk.VolumeInfo != null)
                       .SelectMany(disk => disk.VolumeInfo)
                       .Any(volumeInfo => volumeInfo.IsClusterSharedVolume);
        }
    }
}

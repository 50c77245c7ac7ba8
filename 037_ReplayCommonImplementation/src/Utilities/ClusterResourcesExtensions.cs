namespace Replay.Common.Implementation.Utilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Replay.Common.Contracts.CollectionAlgorithms;
    using Replay.Common.Contracts.Metadata.Cluster;
    using Replay.Common.Contracts.Metadata.Sql;

    /// <summary>
    /// <b>ClusterResourcesExtensions</b> defines set of extensions for <c>ClusterResource</c> instances
    /// </summary>
    public static class ClusterResourcesExtensions
    {
        /// <summary>
        /// Converts enumerable <c>ClusterResource</c> to <c>SqlClusterMetadata</c> if possible
        /// </summary>
        /// <param name="clusterResources">Source cluster resources</param>
        /// <returns>Converted instance of <c>SqlClusterMetadata</c> if a number of elements of enumerable and type of those elements are supported; otherwise; <c>null</c></returns>
        public static SqlClusterMetadata GetSqlClusterMetadata(this IEnumerable<ClusterResource> clusterResources)
        {
            // Null or empty input gives null. Non-empty input always gives a result, even one with
            // no virtual instances.
            if ((clusterResources == null) || (!clusterResources.Any()))
            {
                return null;
            }

            // Resources that are not SqlVirtualInstance are silently dropped.
            var virtualSqlInstances = clusterResources.OfType<SqlVirtualInstance>();
            var clusterMetadata = new SqlClusterMetadata
                {
                    VirtualInstances = new SqlVirtualInstanceCollection()
                };
            clusterMetadata.VirtualInstances.AddRange(virtualSqlInstances);

            return clusterMetadata;
        }
    }
}

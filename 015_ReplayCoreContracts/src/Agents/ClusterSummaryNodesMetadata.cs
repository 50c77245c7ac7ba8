/*
 * Groups the summary metadata of a cluster with the summary metadata of each of its nodes, plus a
 * version.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata;

namespace Replay.Core.Contracts.Agents
{
    [DataContract(Name = "clusterSummaryNodesMetadata", Namespace = ManagementApi.Namespace)]
    public class ClusterSummaryNodesMetadata
    {
        public ClusterSummaryNodesMetadata()
        {
            // Starts empty so callers can add node entries without a null check; deserialization
            // skips this constructor, so the list then comes only from the data.
            NodesMetadata = new AgentSummaryMetadataCollection();
        }

        [DataMember(Name = "version")]
        public Version Version { get; set; }

        [DataMember(Name = "metadata")]
        public AgentSummaryMetadata Metadata { get; set; }

        [DataMember(Name = "nodesMetadata")]
        public AgentSummaryMetadataCollection NodesMetadata { get; set; }
    }
}

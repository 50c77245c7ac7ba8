/*
 * A data-contract request naming an agent, its descriptor and its parent's descriptor. Two flags
 * choose whether cluster-node and volume related-server details are included.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [DataContract(Name = "relatedServersRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RelatedServersRequest
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }
        [DataMember(Name = "agentDescriptor")]
        public AgentDescriptor AgentDescriptor { get; set; }
        [DataMember(Name = "parentAgentDescriptor")]
        public AgentDescriptor ParentAgentDescriptor { get; set; }
        /// <summary>
        /// Both include flags default to false when they are not set or are missing from the
        /// payload.
        /// </summary>
        [DataMember(Name = "includeClusterNodesInfo")]
        public bool IncludeClusterNodesInfo { get; set; }
        [DataMember(Name = "includeVolumesRelatedServersInfo")]
        public bool IncludeVolumesRelatedServersInfo { get; set; }
    }
}

/*
 * A delete-agent job request that carries the server's URI and the id of its parent cluster agent.
 * A Guid left unset is Guid.Empty.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents.Jobs;

namespace Replay.Core.Contracts.HyperV
{
    [DataContract(Name = "deleteHyperVServerJobRequest")]
    public class DeleteHyperVServerJobRequest : DeleteAgentJobRequest
    {
        [DataMember(Name = "serverUri")]
        public Uri ServerUri { get; set; }
        [DataMember(Name = "parentClusterAgentId")]
        public Guid ParentClusterAgentId { get; set; }
    }
}

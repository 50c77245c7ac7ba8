/*
 * Request to force a transfer for a set of agents, either as a base image or as a synthetic
 * incremental. AgentIds is not initialised, so callers must assign it.
 */
namespace Replay.Core.Contracts.Transfer
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    [DataContract(Name = "forceTransfer", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ForceAllTransferRequest
    {
        [DataMember(Name = "agentIds")]
        public AgentIdsCollection AgentIds { get; set; }

        [DataMember(Name = "forceBaseImage")]
        public bool ForceBaseImage { get; set; }

        [DataMember(Name = "isSyntheticIncremental")]
        public bool IsSyntheticIncremental { get; set; }
    }
}

/*
 * A delete-agent job request that also records the id of the Hyper-V server.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents.Jobs;

namespace Replay.Core.Contracts.HyperV
{
    [DataContract(Name = "deleteHyperVAgentJobRequest")]
    public class DeleteHyperVAgentJobRequest : DeleteAgentJobRequest
    {
        [DataMember(Name = "serverId")]
        public Guid ServerId { get; set; }
    }
}

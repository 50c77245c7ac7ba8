/*
 * Contract that bundles one agent's details with its core id and protected byte count.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Metadata
{
    [DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "bulkAgentData")]
    public class BulkAgentData
    {
        /// <summary>
        /// CoreId and ProtectedDataBytes carry no Name, so they serialize under their property
        /// names.
        /// </summary>
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public long ProtectedDataBytes { get; set; }

        [DataMember(Name = "agentDetailsInfo")]
        public AgentDetailsInfo AgentDetailsInfo { get; set; }
    }
}

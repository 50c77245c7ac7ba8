using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents request for associating agents with hypervisor agent
    /// </summary>
    [DataContract(Name = "associateAgentsRequest", Namespace = ManagementApi.Namespace)]
    public class AssociateAgentsRequest
    {
        /// <summary>
        /// Collection of agents marked intended for association
        /// </summary>
        [DataMember(Name = "agentIds")]
        public AgentIdsStringCollection Agents { get; set; }
        
        /// <summary>
        /// Guid of hypervisor
        /// </summary>
        [DataMember(Name = "hypervisorAgentId")]
        public string HypervisorAgentId { get; set; }
    }
}

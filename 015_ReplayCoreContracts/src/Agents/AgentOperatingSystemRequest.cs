using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Used to request operating system of the machine referenced by an
    /// agent id or recovery point agent id.
    /// Can only be specified one of agent or recovery point id.
    /// </summary>
    [DataContract(Namespace = ManagementApi.Namespace, Name = "getAgentOperatingSystemRequest")]
    public class AgentOperatingSystemRequest
    {
        /// <summary>
        /// The id of the agent or the agent contained in the cluster.
        /// </summary>
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        /// <summary>
        /// The id of the recovery point.
        /// </summary>
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }
    }
}

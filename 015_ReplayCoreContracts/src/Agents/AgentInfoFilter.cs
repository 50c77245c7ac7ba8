using System.Runtime.Serialization;
using System.Xml.Serialization;
using Replay.Core.Contracts.Dashboard;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Used to filter what is returned from the GetAgentsInfoForCurrentUser method
    /// </summary>
    [DataContract(Namespace = ManagementApi.Namespace, Name = "agentInfoFilter")]
    public class AgentInfoFilter
    {
        /// <summary>
        /// Gets or sets the agent statuses.
        /// </summary>
        /// <value>
        /// The agent statuses.
        /// </value>
        [DataMember(Name = "agentStatuses")]
        public AgentStatusInfoCollection AgentStatuses { get; set; }
    }
}

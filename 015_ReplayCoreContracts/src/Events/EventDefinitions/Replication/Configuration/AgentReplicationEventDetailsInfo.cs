using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents a detailed information about an agent replication event
    /// </summary>
    [DataContract(Name = "agentReplicationEventDetails", Namespace = Namespaces.ServiceNs)]
    public class AgentReplicationEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Initializes new instance of <see cref="AgentReplicationEventDetailsInfo"/> class
        /// </summary>
        /// <param name="agentId">Agent id</param>
        public AgentReplicationEventDetailsInfo(Guid agentId)
        {
            // A single agent is wrapped in a one-item collection, so readers can always treat
            // AgentIds as a list.
            AgentIds = new AgentIdsCollection { agentId };
        }

         /// <summary>
        /// Initializes new instance of <see cref="AgentReplicationEventDetailsInfo"/> class
        /// </summary>
        /// <param name="agentId">Agent id</param>
        /// <param name="coreId">Core id</param>
        public AgentReplicationEventDetailsInfo(Guid agentId, Guid coreId)
        {
            // As above, with the slave core id also set; the display name stays null.
            AgentIds = new AgentIdsCollection { agentId };
            RemoteSlaveCoreId = coreId;
        }

        /// <summary>
        /// Initializes new instance of <see cref="AgentReplicationEventDetailsInfo"/> class
        /// </summary>
        /// <param name="agentName">Agent name</param>
        public AgentReplicationEventDetailsInfo(string agentName)
        {
            // Only the display name is set here, so AgentIds stays unset and readers must handle a
            // missing collection.
            DisplayName = agentName;
        }

        /// <summary>
        /// Gets or sets an agent name
        /// </summary>
        [DataMember(Name = "agentDisplayName")]
        public String DisplayName { get; set; }
    }
}

/*
 * Defines the details contract and an Error event for a cloud replication that failed to start.
 * The details take one agent id and its display name. The event is scoped to a volume and enabled
 * by default.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.CloudReplication
{
    [DataContract(Name = "cloudReplicationEventDetails", Namespace = Namespaces.API_NS_2010_05)]
    public class CloudReplicationEventDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        /// <summary>
        /// Wraps the single agentId in a new AgentIdsCollection and assigns it to the inherited
        /// AgentIds property, so each details object names exactly one agent.
        /// </summary>
        public CloudReplicationEventDetailsInfo(Guid agentId, string agentDisplayName)
        {
            var agentIds = new AgentIdsCollection();
            agentIds.Add(agentId);

            AgentIds = agentIds;
            AgentDisplayName = agentDisplayName;
        }
    }


    [Event(EventLevel.Error, EventScope.Volume, EnabledByDefault = true)]
    public class CloudReplicationStartFailedEvent : EventBase<CloudReplicationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.CloudReplicationStartFailedEvent;
    }
}

/*
 * Defines a warning-level, agent-scoped event about the direct-to-target option, with details that
 * serialize the agent's display name. The details also put the agent's id, as the only element,
 * into the inherited AgentIds collection. The event class only returns its fixed Windows event log
 * id.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;
using Replay.Core;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.DirectToTarget
{
    [DataContract(Name = "directToTargetProtectEventDetails", Namespace = Namespaces.DataContracts)]
    public class DirectTargetProtectDetailsInfo : EventDetailsInfo
    {
        public DirectTargetProtectDetailsInfo(string agentDisplayName, Guid agentId)
        {
            AgentDisplayName = agentDisplayName;
            AgentIds = new Core.Contracts.Agents.AgentIdsCollection { agentId };
        }

        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }
    }

    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class DirectToTargetOptionIsUnavailableEvent : EventBase<DirectTargetProtectDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DirectToTargetOptionIsUnavailableEvent; }
        }
    }
}

/*
 * Defines a warning-level, agent-scoped event for a skipped nightly checksum check, along with its
 * details. The details put the agent id into the inherited AgentIds collection and serialize the
 * free-text skip reason. The event class only returns its fixed Windows event log id.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Exchange
{
    /// <summary>
    /// Serialized data is matched by this exact contract name, so editing the name would stop
    /// details already serialized under it from mapping to this type.
    /// </summary>
    [DataContract(Name = "nightlyCheksumCheckSkippedEventDetailsInfo", Namespace = Namespaces.DataContracts)]
    public class NightlyChecksumCheckSkippedEventDetailsInfo : EventDetailsInfo
    {
        public NightlyChecksumCheckSkippedEventDetailsInfo(Guid agentId, string skipReason)
        {
            AgentIds = new Core.Contracts.Agents.AgentIdsCollection { agentId };
            SkipReason = skipReason;
        }

        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }
    }

    /// <summary>
    /// Raised when the nightly checksum check is skipped for a specific Agent.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class NightlyChecksumCheckSkippedEvent : EventBase<NightlyChecksumCheckSkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.NightlyChecksumCheckSkippedEvent; }
        }
    }
}

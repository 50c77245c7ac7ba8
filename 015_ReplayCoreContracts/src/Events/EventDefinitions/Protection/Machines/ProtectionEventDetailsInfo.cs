/*
 * Defines the details payloads and the event types for protection changes on one machine or agent.
 * Each constructor puts the given agent ID both into the inherited AgentIds collection and into
 * AgentId, so the two hold the same value. ProtectionForPeriodEventDetailsInfo adds two pause-time
 * strings on top of that. Every event class here only binds an Event attribute (level, scope and
 * optional flags) to one payload type and returns a fixed WindowsEventLogId, so adding an event
 * means adding a class and a matching enum member.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Machines
{
    /// <summary>
    /// Serialized under the contract name protectionEventDetails, so renaming the class leaves
    /// serialized data unchanged, but changing Name does not.
    /// </summary>
    [DataContract(Name = "protectionEventDetails", Namespace = WellKnown.Namespace)]
    public class ProtectionEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Example: passing ID g gives AgentIds holding exactly one entry g, AgentId g and
        /// AgentName null.
        /// </summary>
        public ProtectionEventDetailsInfo(Guid agentId)
        {
            AgentIds = new AgentIdsCollection { agentId };
            AgentId = agentId;
        }

        /// <summary>
        /// Repeats the one-argument constructor's assignments instead of chaining to it, so any
        /// change to how AgentIds is filled must be made in both constructors.
        /// </summary>
        public ProtectionEventDetailsInfo(Guid agentId, string agentName)
        {
            AgentIds = new AgentIdsCollection { agentId };
            AgentId = agentId; 
            AgentName = agentName;
        }

        /// <summary>
        /// Because EmitDefaultValue is false, a null name is left out of the serialized output
        /// rather than written as null, so readers must treat a missing agentName as not set.
        /// </summary>
        [DataMember(Name = "agentName", EmitDefaultValue = false) ]
        public string AgentName { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContract serialization does not write it, and a
        /// deserialized instance holds the empty Guid here.
        /// </summary>
        public Guid AgentId { get; set; }
    }


    /// <summary>
    /// Within this file, only AgentProtectionPausedForPeriodEvent uses this payload.
    /// </summary>
    [DataContract(Name = "protectionForPeriodEventDetailsInfo", Namespace = WellKnown.Namespace)]
    public class ProtectionForPeriodEventDetailsInfo : ProtectionEventDetailsInfo
    {
        /// <summary>
        /// Chains to the one-argument base constructor, so AgentName stays null and is omitted when
        /// serialized. The pause times are stored exactly as passed, with no parsing or format
        /// check.
        /// </summary>
        public ProtectionForPeriodEventDetailsInfo(Guid agentId, string startProtectionPauseTime, string endProtectionPauseTime)
            : base(agentId)
        {
            StartProtectionPauseTime = startProtectionPauseTime;
            EndProtectionPauseTime = endProtectionPauseTime;
        }

        [DataMember(Name = "startProtectionPauseTime", EmitDefaultValue = false)]
        public string StartProtectionPauseTime { get; set; }

        [DataMember(Name = "endProtectionPauseTime", EmitDefaultValue = false)]
        public string EndProtectionPauseTime { get; set; }
    }

    /// <summary>
    /// The event classes below differ only in attribute values and the returned ID. Flags not set,
    /// such as EnabledByDefault and IsPersistent, take whatever defaults the Event attribute
    /// defines.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentAddedToProtectionEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentAddedToProtectionEvent; }
        }
    }

    /// <summary>
    /// Unlike most events here, this one is Error level and Unscoped instead of Machine-scoped, and
    /// it sets EnabledByDefault to true explicitly.
    /// </summary>
    [Event(EventLevel.Error, EventScope.Unscoped, EnabledByDefault = true)]
    public class MachineProtectionFailedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MachineProtectionFailedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentOfflineDuringDeletionEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentOfflineDuringDeletionEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentUnauthorizedDuringDeletionEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentUnauthorizedDuringDeletionEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentRemovedFromProtectionEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentRemovedFromProtectionEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class EsxServerAgentOfflineDuringDeletionEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxServerAgentOfflineDuringDeletionEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class EsxServerAgentRemovedFromProtectionEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxServerAgentRemovedFromProtectionEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentRepairedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentRepairedEvent; }
        }
    }

    /// <summary>
    /// Sets both EnabledByDefault and IsPersistent to false, as do the ESX variant below and
    /// AgentProtectionConfigurationSetEvent.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = false, IsPersistent = false)]
    public class AgentRemovingFromProtectionStartedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentRemovingFromProtectionStartedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = false, IsPersistent = false)]
    public class EsxServerAgentRemovingFromProtectionStartedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxServerAgentRemovingFromProtectionStartedEvent; }
        }
    }

    /// <summary>
    /// The next five events, up to the pause-for-period one, are Warning level, while the events
    /// around them are Info.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Machine)]
    public class AgentRepositoryChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentRepositoryChangedEvent; }
        }
    }
    
    [Event(EventLevel.Warning, EventScope.Machine)]
    public class AgentRepositoryUnreachableEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentRepositoryUnreachableEvent; }
        }
    }

    [Event(EventLevel.Warning, EventScope.Machine)]
    public class AgentProtectionCannotPauseEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentProtectionCannotPauseEvent; }
        }
    }

    [Event(EventLevel.Warning, EventScope.Machine)]
    public class AgentProtectionPausedUntilResumedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentProtectionPausedUntilResumedEvent; }
        }
    }

    /// <summary>
    /// Must be raised with a ProtectionForPeriodEventDetailsInfo, because the generic argument is
    /// the derived type that carries the pause times.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Machine)]
    public class AgentProtectionPausedForPeriodEvent : EventBase<ProtectionForPeriodEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentProtectionPausedForPeriodEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentProtectionResumedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentProtectionResumedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentTransferConfigurationSetEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentTransferConfigurationSetEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = false, IsPersistent = false)]
    public class AgentProtectionConfigurationSetEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentProtectionConfigurationSetEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentProtectionConfigurationChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentProtectionConfigurationChangedEvent; }
        }
    }

    /// <summary>
    /// The display name, host name, port and credentials change events all set EnabledByDefault to
    /// false.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = false)]
    public class AgentDisplayNameChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentDisplayNameChangedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = false)]
    public class AgentHostNameChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentHostNameChangedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = false)]
    public class AgentPortChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentPortChangedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = false)]
    public class AgentCredentialsChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentCredentialsChangedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentVersionMuchOlderEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentVersionMuchOlderEvent; }
        }
    }

    /// <summary>
    /// Sets EnabledByDefault to true explicitly, unlike the neighbouring change events.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = true)]
    public class AgentNotificationGroupsSettingsChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentNotificationGroupsSettingsChangedEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Machine)]
    public class AgentStatusChangedEvent : EventBase<ProtectionEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentStatusChangedEvent; }
        }
    }

    /// <summary>
    /// Takes the base EventDetailsInfo rather than ProtectionEventDetailsInfo, so its payload has
    /// neither AgentName nor AgentId and carries only what the base type offers.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = true)]
    public class SmbServerAgentProtectionFailedEvent : EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.SmbServerAgentProtectionFailedEvent; }
        }
    }
}

using System;
using Replay.Core.Contracts.Agents;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Agent licensing state changed info
    /// </summary>
    [DataContract(Name = "agentLicenseStateChangedEventDetailsInfo", Namespace = EventManagement.TargetNamespace)]
    public class AgentLicenseStateChangedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Creates new instance of AgentLicenseStateChangedEventDetailsInfo
        /// </summary>
        public AgentLicenseStateChangedEventDetailsInfo(Guid agentId)
        {
            // This constructor takes a single agent and wraps it in the collection. The list
            // overload below takes several agents at once.
            base.AgentIds = new AgentIdsCollection(agentId);
        }

        /// <summary>
        /// Creates new instance of AgentLicenseStateChangedEventDetailsInfo
        /// </summary>
        public AgentLicenseStateChangedEventDetailsInfo(IList<Guid> agentIds)
        {
            // All the given agent ids are recorded in one event. How an empty list is handled
            // depends on AgentIdsCollection.
            base.AgentIds = new AgentIdsCollection(agentIds);
        }
    }

    /// <summary>
    /// Indicates what Agent license is activated
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLicenseActivatedEvent : EventBase<AgentLicenseStateChangedEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It is enabled by default and shares its details type with the deactivated and state
            // changed events.
            get { return WindowsEventLogId.AgentLicenseActivatedEvent; }
        }
    }

    /// <summary>
    /// Indicates what Agent license is deactivated
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLicenseDeactivatedEvent : EventBase<AgentLicenseStateChangedEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It mirrors the activated event. It has the same level and default enablement but its
            // own Windows Event Log id.
            get { return WindowsEventLogId.AgentLicenseDeactivatedEvent; }
        }
    }

    /// <summary>
    /// Indicates that Agent license state is changed
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Agent, EnabledByDefault = false, IsPersistent = false)]
    public class AgentLicenseStateChangedEvent : EventBase<AgentLicenseStateChangedEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It is disabled by default and marked not persistent, unlike the activated and
            // deactivated events, which are persisted under the default.
            get { return WindowsEventLogId.AgentLicenseStateChangedEvent; }
        }
    }
}

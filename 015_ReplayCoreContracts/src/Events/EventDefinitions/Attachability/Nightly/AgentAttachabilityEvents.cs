using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Attachability.Nightly
{
    #region Event details

    /// <summary>
    /// Provides detailed information about the AgentAttachabilityEvents
    /// </summary>
    [DataContract(Name = "agentAttachabilityEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class AgentAttachabilityEventDetailsInfo : EventDetailsInfo
    {
    }

    #endregion

    #region Events

    /// <summary>
    /// Event used to notify that attachability has started.<br />
    /// This event is not enabled by default.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class AgentAttachabilityStartedEvent : EventBase<AgentAttachabilityEventDetailsInfo>
    {
        /// <summary>
        /// Returns this event's own Windows event log id, not the id of the parent background-job
        /// event named in the attribute.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentAttachabilityStartedEvent; }
        }
    }

    /// <summary>
    /// Event used to notify that attachability has been completed.<br />
    /// This event is not enabled by default.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class AgentAttachabilityFinishedEvent : EventBase<AgentAttachabilityEventDetailsInfo>
    {
        /// <summary>
        /// Paired with the started event; both are disabled by default, so neither is raised unless
        /// it is turned on.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentAttachabilityFinishedEvent; }
        }
    }

    /// <summary>
    /// Event is reported when the AgentAttachabilityJob status set as Failed.
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class AgentAttachabilityFailedEvent : EventBase<AgentAttachabilityEventDetailsInfo>
    {
        /// <summary>
        /// Failures are enabled by default and logged at Error level, unlike the start and finish
        /// events.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentAttachabilityFailedEvent; }
        }
    }

    /// <summary>
    /// Event is reported when the AgentAttachabilityJob status set as Canceled.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class AgentAttachabilityCanceledEvent : EventBase<AgentAttachabilityEventDetailsInfo>
    {
        /// <summary>
        /// Cancellation is logged as a Warning and, like failure, is enabled by default.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentAttachabilityCanceledEvent; }
        }
    }

    #endregion
}

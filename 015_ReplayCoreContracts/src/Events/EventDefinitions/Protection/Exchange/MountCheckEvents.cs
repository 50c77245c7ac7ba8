/*
 * Declares the event types for mountability checks, split into agent-level events and
 * mail-store-level events. All eight classes are scoped to the selected item and carry
 * MountabilityCheckJobEventDetailsInfo. They differ only in their EventAttribute settings and in
 * the WindowsEventLogId member of the same name that WindowsEventId returns. Started, finished,
 * failed and canceled at agent level are parented to the matching background job events, while the
 * passed events and the mail-store events have no parent.
 */
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Exchange
{
    /// <summary>
    /// Started, failed and canceled at agent level are enabled by default; every other mount check
    /// event in this group is off.
    /// </summary>
    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof (BackgroundJobStartedEvent))]
    public class MountCheckStartedForAgentEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MountCheckStartedForAgentEvent; }
        }
    }

    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false,
        ParentEventType = typeof (BackgroundJobCompletedEvent))]
    public class MountCheckFinishedForAgentEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MountCheckFinishedForAgentEvent; }
        }
    }

	/// <summary>
	/// Corruption failures get their own type and log id, separate from
	/// MountCheckFailedForMailStoreEvent, with the same Error level and payload.
	/// </summary>
	[EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = false)]
	public class MountCheckFailedForMailStoreDueToCorruptionEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.MountCheckFailedForMailStoreDueToCorruptionEvent; }
		}
	}
	
	[EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = false)]
    public class MountCheckFailedForMailStoreEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MountCheckFailedForMailStoreEvent; }
        }
    }

    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false)]
    public class MountCheckPassedForMailStoreEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MountCheckPassedForMailStoreEvent; }
        }
    }

    /// <summary>
    /// Failure at agent level is parented to BackgroundJobFailedEvent, while the mail-store failure
    /// events above have no parent.
    /// </summary>
    [EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof (BackgroundJobFailedEvent))]
    public class MountCheckFailedForAgentEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MountCheckFailedForAgentEvent; }
        }
    }

    /// <summary>
    /// PassedForAgent has no parent event, unlike FinishedForAgent, so it is not tied to the
    /// background job completion event.
    /// </summary>
    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false)]
    public class MountCheckPassedForAgentEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MountCheckPassedForAgentEvent; }
        }
    }

	[EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof(BackgroundJobCanceledEvent))]
	public class MountCheckCanceledForAgentEvent : EventBase<MountabilityCheckJobEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.MountCheckCanceledForAgentEvent; }
		}
	}
}

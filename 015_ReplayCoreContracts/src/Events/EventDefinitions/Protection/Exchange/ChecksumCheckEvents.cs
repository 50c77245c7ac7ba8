/*
 * Declares the event types raised around checksum checks, one class per outcome. Six agent-level
 * events are scoped to the selected item and carry ChecksumCheckEventDetailsInfo. Five
 * database-level events are scoped to a database and carry DatabaseChecksumCheckEventDetailsInfo.
 * Each class only overrides WindowsEventId to return the WindowsEventLogId member of the same
 * name, so a new event needs a matching enum member. EventAttribute sets severity, scope and
 * default enablement, and the agent started, finished, failed and canceled events also name a
 * background job event as ParentEventType, linking the check to the generic job lifecycle.
 */
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Exchange
{
    /// <summary>
    /// Started is enabled by default and parented to BackgroundJobStartedEvent; the type argument
    /// of EventBase decides which details object the event carries.
    /// </summary>
    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof (BackgroundJobStartedEvent))]
    public class ChecksumCheckStartedForAgentEvent : EventBase<ChecksumCheckEventDetailsInfo>
    {
        /// <summary>
        /// Returns a fixed id, so every instance of this event type is written under the same
        /// Windows event log id.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ChecksumCheckStartedForAgentEvent; }
        }
    }

    /// <summary>
    /// Of the four agent events parented to background job events, only Finished is off by default.
    /// </summary>
    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false,
        ParentEventType = typeof (BackgroundJobCompletedEvent))]
    public class ChecksumCheckFinishedForAgentEvent : EventBase<ChecksumCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ChecksumCheckFinishedForAgentEvent; }
        }
    }

    [EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof (BackgroundJobFailedEvent))]
    public class ChecksumCheckFailedForAgentEvent : EventBase<ChecksumCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ChecksumCheckFailedForAgentEvent; }
        }
    }

	[EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof (BackgroundJobCanceledEvent))]
	public class ChecksumCheckCanceledForAgentEvent : EventBase<ChecksumCheckEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ChecksumCheckCanceledForAgentEvent; }
		}
	}

    /// <summary>
    /// Skipped and RequestUpdated name no ParentEventType, so they are not tied to any background
    /// job event.
    /// </summary>
    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class ChecksumCheckSkippedForAgentEvent : EventBase<ChecksumCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ChecksumCheckSkippedForAgentEvent; }
        }
    }

    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false)]
    public class ChecksumCheckRequestUpdatedForAgentEvent : EventBase<ChecksumCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ChecksumCheckRequestUpdatedForAgentEvent; }
        }
    }

	/// <summary>
	/// Every database-level event here is disabled by default and has no parent event, whatever its
	/// level.
	/// </summary>
	[EventAttribute(EventLevel.Information, EventScope.Database, EnabledByDefault = false)]
	public class ChecksumCheckStartedForDatabaseEvent : EventBase<DatabaseChecksumCheckEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ChecksumCheckStartedForDatabaseEvent; }
		}
	}

	[EventAttribute(EventLevel.Information, EventScope.Database, EnabledByDefault = false)]
	public class ChecksumCheckFinishedForDatabaseEvent : EventBase<DatabaseChecksumCheckEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ChecksumCheckFinishedForDatabaseEvent; }
		}
	}

	[EventAttribute(EventLevel.Error, EventScope.Database, EnabledByDefault = false)]
	public class ChecksumCheckFailedForDatabaseEvent : EventBase<DatabaseChecksumCheckEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ChecksumCheckFailedForDatabaseEvent; }
		}
	}

    /// <summary>
    /// Kept apart from ChecksumCheckFailedForDatabaseEvent so a corruption failure has its own type
    /// and log id while sharing the Error level and the payload.
    /// </summary>
    [EventAttribute(EventLevel.Error, EventScope.Database, EnabledByDefault = false)]
	public class ChecksumCheckFailedForDatabaseDueToCorruptionEvent : EventBase<DatabaseChecksumCheckEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ChecksumCheckFailedForDatabaseDueToCorruptionEvent; }
		}
	}

	[EventAttribute(EventLevel.Warning, EventScope.Database, EnabledByDefault = false)]
	public class ChecksumCheckCanceledForDatabaseEvent : EventBase<DatabaseChecksumCheckEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ChecksumCheckCanceledForDatabaseEvent; }
		}
	}
}

/*
 * Declares four events for the life of a server log collection (started, finished, failed,
 * canceled), all sharing CollectServerLogsEventDetailsInfo and all marked IsPersistent = false.
 * Each names, through ParentEventType, the matching background job event from the Jobs namespace,
 * so the four form a parallel set to the job lifecycle events. Their levels follow the outcome:
 * informational for start and finish, Error for failure and Warning for cancellation.
 */
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.ServerLogs
{
    /// <summary>
    /// Paired with BackgroundJobStartedEvent as its parent type.
    /// </summary>
    [Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true,
        ParentEventType = typeof(BackgroundJobStartedEvent),
        IsPersistent = false)]
    public class CollectServerLogsStartedEvent : EventBase<CollectServerLogsEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CollectServerLogsStartedEvent; }
        }
    }

    /// <summary>
    /// Paired with BackgroundJobCompletedEvent, so "finished" here corresponds to "completed" on
    /// the job side.
    /// </summary>
    [Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true,
        ParentEventType = typeof(BackgroundJobCompletedEvent),
        IsPersistent = false)]
    public class CollectServerLogsFinishedEvent : EventBase<CollectServerLogsEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CollectServerLogsFinishedEvent; }
        }
    }

    /// <summary>
    /// Paired with BackgroundJobFailedEvent and logged at Error level.
    /// </summary>
    [Event(Level = EventLevel.Error, Scope = EventScope.None, EnabledByDefault = true,
        ParentEventType = typeof(BackgroundJobFailedEvent), IsPersistent = false)]
    public class CollectServerLogsFailedEvent : EventBase<CollectServerLogsEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CollectServerLogsFailedEvent; }
        }
    }

    /// <summary>
    /// Paired with BackgroundJobCanceledEvent; a cancellation is logged as a Warning, not an Error.
    /// </summary>
    [Event(Level = EventLevel.Warning, Scope = EventScope.None, EnabledByDefault = true,
        ParentEventType = typeof(BackgroundJobCanceledEvent), IsPersistent = false)]
    public class CollectServerLogsCanceledEvent : EventBase<CollectServerLogsEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CollectServerLogsCanceledEvent; }
        }
    }
}

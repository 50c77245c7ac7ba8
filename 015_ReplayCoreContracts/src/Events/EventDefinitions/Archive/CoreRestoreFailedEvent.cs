using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when any error is encountered during restoring backup to Safe Data store
    /// </summary>
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobFailedEvent))]
    public class CoreRestoreFailedEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Each restore failure gets its own Windows Event Log id. Because the event is marked
            // Error and parented to the background job failure event, it is grouped as a job
            // failure.
            get { return WindowsEventLogId.CoreRestoreFailedEvent; }
        }
    }
}

using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when backup restoration has been canceled
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobCanceledEvent))]
    public class CoreRestoreCanceledEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is a Warning, not an Error, because the restore was canceled rather than
            // failed. The parent type links it to the generic background job cancel event.
            get { return WindowsEventLogId.CoreRestoreCanceledEvent; }
        }
    }
}

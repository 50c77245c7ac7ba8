using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when any error is encountered during checking backup
    /// </summary>
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobFailedEvent))]
    public class CheckBackupFailedEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The parent is the job failed event. This is the only Error-level event in the check
            // backup series.
            get { return WindowsEventLogId.CheckBackupFailedEvent; }
        }
    }
}

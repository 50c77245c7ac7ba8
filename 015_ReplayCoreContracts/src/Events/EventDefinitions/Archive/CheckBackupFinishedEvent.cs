using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when check backup completes backup check
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobCompletedEvent))]
    public class CheckBackupFinishedEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The parent is the job completed event. A finished check is reported at Informational
            // level no matter what the check found.
            get { return WindowsEventLogId.CheckBackupFinishedEvent; }
        }
    }
}

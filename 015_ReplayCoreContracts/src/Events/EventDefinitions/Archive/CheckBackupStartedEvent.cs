using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when CheckBackup has started
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobStartedEvent))]
    public class CheckBackupStartedEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The parent type ties this start notice to the generic background job started event,
            // so it is grouped with other job starts.
            get { return WindowsEventLogId.CheckBackupStartedEvent; }
        }
    }
}

using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when checking backup was canceled by user
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobCanceledEvent))]
    public class CheckBackupCanceledEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The parent is the job canceled event, which matches how the restore cancel event is
            // grouped. Its level is Warning.
            get { return WindowsEventLogId.CheckBackupCanceledEvent; }
        }
    }
}

using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when backup restoration is skipped
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class CoreRestoreSkippedEvent : EventBase<EventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This event carries plain EventDetailsInfo, not ArchiveEventDetailsInfo, so it has no
            // archive-specific detail fields.
            get { return WindowsEventLogId.CoreRestoreSkippedEvent; }
        }
    }
}

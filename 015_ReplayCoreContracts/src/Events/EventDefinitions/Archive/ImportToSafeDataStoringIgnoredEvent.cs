using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    /// <summary>
    /// Occurs when import to Safe Data store is ignored
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class ImportToSafeDataStoringIgnoredEvent : EventBase<ArchiveEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is a Core-scoped warning with archive details and no parent event. The import
            // is reported as ignored rather than failed.
            get { return WindowsEventLogId.ImportToSafeDataStoringIgnoredEvent; }
        }
    }
}

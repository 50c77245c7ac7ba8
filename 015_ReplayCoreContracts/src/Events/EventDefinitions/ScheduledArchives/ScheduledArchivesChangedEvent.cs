/*
 * Declares a warning-level, unscoped, default-enabled event carrying
 * ScheduledArchiveEventDetailsInfo, logged under ScheduledArchivesChangedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ScheduledArchives
{
    [EventAttribute(EventLevel.Warning, EventScope.None, EnabledByDefault = true)]
    public class ScheduledArchivesChangedEvent : EventBase<ScheduledArchiveEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ScheduledArchivesChangedEvent; }
        }
    }
}

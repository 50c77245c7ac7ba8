/*
 * Declares an informational, unscoped, default-enabled event carrying
 * ScheduledArchiveEventDetailsInfo, logged under ScheduledArchivesDeletedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ScheduledArchives
{
    [EventAttribute(EventLevel.Informational, EventScope.None, EnabledByDefault = true)]
    public class ScheduledArchivesDeletedEvent : EventBase<ScheduledArchiveEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ScheduledArchivesDeletedEvent; }
        }
    }
}

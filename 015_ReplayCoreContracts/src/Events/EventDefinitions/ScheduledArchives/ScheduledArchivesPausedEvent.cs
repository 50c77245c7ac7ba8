/*
 * Declares an informational, unscoped, default-enabled event carrying
 * ScheduledArchiveEventDetailsInfo, logged under ScheduledArchivesPausedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ScheduledArchives
{
    [EventAttribute(EventLevel.Informational, EventScope.None, EnabledByDefault = true)]
    public class ScheduledArchivesPausedEvent : EventBase<ScheduledArchiveEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ScheduledArchivesPausedEvent; }
        }
    }
}

/*
 * Declares an error-level, unscoped, default-enabled event carrying
 * ScheduledArchiveStartFailedEventDetailsInfo, logged under ScheduledBackupStartFailedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ScheduledArchives
{
    [EventAttribute(EventLevel.Error, EventScope.None, EnabledByDefault = true)]
    public class ScheduledBackupStartFailedEvent : EventBase<ScheduledArchiveStartFailedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ScheduledBackupStartFailedEvent; }
        }
    }
}

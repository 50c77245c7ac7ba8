/*
 * Declares an informational, unscoped, default-enabled event that shares
 * ScheduledArchiveStartFailedEventDetailsInfo with the failure event, logged under
 * ScheduledBackupStartSkippedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ScheduledArchives
{
    [EventAttribute(EventLevel.Informational, EventScope.None, EnabledByDefault = true)]
    public class ScheduledBackupStartSkippedEvent : EventBase<ScheduledArchiveStartFailedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ScheduledBackupStartSkippedEvent; }
        }
    }
}

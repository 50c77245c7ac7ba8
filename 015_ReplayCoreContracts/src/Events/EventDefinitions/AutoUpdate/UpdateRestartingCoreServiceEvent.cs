/*
 * Declares an informational, unscoped, default-enabled event with no parent event type and only
 * the generic EventDetailsInfo payload, logged as UpdateRestartingCoreServiceEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate
{
    [EventAttribute(EventLevel.Informational, EventScope.None, EnabledByDefault = true)]
    public class UpdateRestartingCoreServiceEvent : EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.UpdateRestartingCoreServiceEvent; }
        }
    }
}

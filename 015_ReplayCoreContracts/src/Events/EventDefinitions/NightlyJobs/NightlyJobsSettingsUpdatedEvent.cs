/*
 * Declares an informational, unscoped, default-enabled event with the generic EventDetailsInfo
 * payload, logged as NightlyJobsSettingsUpdatedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.NightlyJobs
{
    [EventAttribute(EventLevel.Informational, EventScope.None, EnabledByDefault = true)]
    public class NightlyJobsSettingsUpdatedEvent : EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.NightlyJobsSettingsUpdatedEvent; }
        }
    }
}

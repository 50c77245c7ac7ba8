/*
 * Declares an informational, repository-scoped, default-enabled event with the generic
 * EventDetailsInfo payload, logged under Windows event id
 * DownloadAgentLogsNightlyJobFinishedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.NightlyJobs
{
    [EventAttribute(EventLevel.Informational, EventScope.Repository, EnabledByDefault = true)]
    public class DownloadAgentLogsNightlyJobFinishedEvent : EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DownloadAgentLogsNightlyJobFinishedEvent; }
        }
    }
}

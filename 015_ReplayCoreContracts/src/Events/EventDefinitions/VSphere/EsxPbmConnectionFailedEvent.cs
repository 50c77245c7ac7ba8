/*
 * Declares a warning-level, repository-scoped, default-enabled event carrying EsxAgentDetailsInfo,
 * logged under EsxPbmConnectionFailedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [EventAttribute(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class EsxPbmConnectionFailedEvent : EventBase<EsxAgentDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxPbmConnectionFailedEvent; }
        }
    }
}

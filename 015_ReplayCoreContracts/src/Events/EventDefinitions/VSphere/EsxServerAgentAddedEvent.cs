/*
 * Declares an informational, repository-scoped, default-enabled event carrying
 * EsxAgentDetailsInfo, logged under EsxServerAgentAddedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [EventAttribute(EventLevel.Informational, EventScope.Repository, EnabledByDefault = true)]
    public class EsxServerAgentAddedEvent : EventBase<EsxAgentDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxServerAgentAddedEvent; }
        }
    }
}

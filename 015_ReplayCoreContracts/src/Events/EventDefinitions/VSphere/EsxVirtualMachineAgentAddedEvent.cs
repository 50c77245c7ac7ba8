/*
 * Declares an informational, repository-scoped, default-enabled event carrying
 * EsxAgentDetailsInfo, logged under EsxVirtualMachineAgentAddedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [EventAttribute(EventLevel.Informational, EventScope.Repository, EnabledByDefault = true)]
    public class EsxVirtualMachineAgentAddedEvent : EventBase<EsxAgentDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxVirtualMachineAgentAddedEvent; }
        }
    }
}

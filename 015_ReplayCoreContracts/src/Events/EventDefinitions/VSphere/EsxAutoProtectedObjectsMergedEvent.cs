/*
 * Declares an informational, repository-scoped, default-enabled event carrying
 * AutoProtectedObjectsDetailsInfo, logged under EsxAutoProtectedObjectsMergedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [EventAttribute(EventLevel.Informational, EventScope.Repository, EnabledByDefault = true)]
    public class EsxAutoProtectedObjectsMergedEvent : EventBase<AutoProtectedObjectsDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxAutoProtectedObjectsMergedEvent; }
        }
    }
}

/*
 * Declares an informational, repository-scoped, default-enabled event carrying
 * AutoProtectedObjectsDetailsInfo, logged under EsxAutoProtectedObjectsRemovedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [EventAttribute(EventLevel.Informational, EventScope.Repository, EnabledByDefault = true)]
    public class EsxAutoProtectedObjectsRemovedEvent : EventBase<AutoProtectedObjectsDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxAutoProtectedObjectsRemovedEvent; }
        }
    }
}

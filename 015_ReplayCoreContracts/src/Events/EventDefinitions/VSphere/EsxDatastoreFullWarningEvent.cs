/*
 * Declares a warning-level, repository-scoped, default-enabled event carrying
 * EsxDatastoreFreeSpaceEventDetailsInfo, logged under EsxDatastoreFullWarningEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [EventAttribute(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class EsxDatastoreFullWarningEvent : EventBase<EsxDatastoreFreeSpaceEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EsxDatastoreFullWarningEvent; }
        }
    }
}

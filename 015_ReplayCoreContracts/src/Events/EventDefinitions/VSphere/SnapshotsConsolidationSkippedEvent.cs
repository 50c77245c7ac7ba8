/*
 * Declares a warning-level, vSphere-scoped, default-enabled event carrying
 * SnapshotsConsolidationDetailsInfo, logged under SnapshotsConsolidationSkippedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [EventAttribute(EventLevel.Warning, EventScope.VSphere, EnabledByDefault = true)]
    public class SnapshotsConsolidationSkippedEvent : EventBase<SnapshotsConsolidationDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.SnapshotsConsolidationSkippedEvent; }
        }
    }
}

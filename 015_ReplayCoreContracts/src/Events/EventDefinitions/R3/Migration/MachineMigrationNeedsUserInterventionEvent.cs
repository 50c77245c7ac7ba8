/*
 * Declares a warning-level, agent-scoped, default-enabled event carrying
 * MachineMigrationDetailsInfo, logged under MachineMigrationNeedsUserInterventionEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.R3.Migration
{
    [EventAttribute(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class MachineMigrationNeedsUserInterventionEvent : EventBase<MachineMigrationDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MachineMigrationNeedsUserInterventionEvent; }
        }
    }
}

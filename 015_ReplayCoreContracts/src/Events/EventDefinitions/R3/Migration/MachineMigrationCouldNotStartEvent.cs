/*
 * Declares an error-level, agent-scoped, default-enabled event carrying
 * MachineMigrationDetailsInfo, logged under MachineMigrationCouldNotStartEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.R3.Migration
{
    [EventAttribute(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class MachineMigrationCouldNotStartEvent : EventBase<MachineMigrationDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MachineMigrationCouldNotStartEvent; }
        }
    }
}

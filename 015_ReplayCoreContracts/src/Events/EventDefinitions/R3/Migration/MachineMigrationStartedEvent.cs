/*
 * Declares an informational, agent-scoped, default-enabled event carrying
 * MachineMigrationDetailsInfo, logged under MachineMigrationStartedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.R3.Migration
{
    [EventAttribute(EventLevel.Informational, EventScope.Agent, EnabledByDefault = true)]
    public class MachineMigrationStartedEvent : EventBase<MachineMigrationDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MachineMigrationStartedEvent; }
        }
    }
}

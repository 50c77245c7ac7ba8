/*
 * Declares a warning-level, agent-scoped, default-enabled event carrying
 * MachineMigrationDetailsInfo, logged under MachineMigrationEncounteredCorruptedDataEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.R3.Migration
{
    [EventAttribute(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class MachineMigrationEncounteredCorruptedDataEvent : EventBase<MachineMigrationDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MachineMigrationEncounteredCorruptedDataEvent; }
        }
    }
}

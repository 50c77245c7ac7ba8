/*
 * Declares the Warning-level, management-scoped, default-enabled event for ignored machine
 * migration settings, carrying MachineMigrationDetailsInfo and reporting its own Windows event log
 * id.
 */
using Replay.Core.Contracts.Events;


namespace Replay.Core.Contracts.Events.EventDefinitions.R3.Migration
{
    [Event(Level = EventLevel.Warning, Scope = EventScope.Management, EnabledByDefault = true)]
    public class MachineMigrationSettingsIgnoredEvent : EventBase<MachineMigrationDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get
            {
                return WindowsEventLogId.MachineMigrationSettingsIgnoredEvent;
            }
        }
    }
}

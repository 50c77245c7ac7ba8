/*
 * Declares the machine-scoped event for a failed removal of an SMB server agent from protection,
 * with plain details and its own Windows event log id.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.Backup.Locations;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Machines
{
    [Event(EventLevel.Informational, EventScope.Machine, EnabledByDefault = true)]
    public class SmbServerAgentRemovingFromProtectionFailedEvent : EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.SmbServerAgentRemovingFromProtectionFailedEvent;
    }
}

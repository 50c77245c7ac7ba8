/*
 * Warning-level agent-scoped event, enabled by default, carrying LocalMountEventDetailsInfo and
 * mapped to its own Windows event log id.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.LocalMount
{
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class MountRecoveryPointEvent : EventBase<LocalMountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.MountRecoveryPointEvent;
    }
}

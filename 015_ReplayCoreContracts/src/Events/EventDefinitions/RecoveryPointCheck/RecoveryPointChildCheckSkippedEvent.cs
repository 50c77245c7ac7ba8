/*
 * Info-level agent-scoped event, enabled by default, with the same details type and level as
 * RecoveryPointCheckSkippedEvent but its own Windows log id.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RecoveryPointCheck
{
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class RecoveryPointChildCheckSkippedEvent : EventBase<RecoveryPointCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RecoveryPointChildCheckSkippedEvent;
    }
}

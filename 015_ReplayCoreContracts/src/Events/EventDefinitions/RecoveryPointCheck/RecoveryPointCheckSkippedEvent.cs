/*
 * Info-level agent-scoped event, enabled by default, sharing RecoveryPointCheckEventDetailsInfo
 * with the failed and nightly skipped check events.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RecoveryPointCheck
{
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class RecoveryPointCheckSkippedEvent : EventBase<RecoveryPointCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RecoveryPointCheckSkippedEvent;
    }
}

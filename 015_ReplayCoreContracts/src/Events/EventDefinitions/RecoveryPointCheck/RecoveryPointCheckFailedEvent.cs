/*
 * Error-level agent-scoped event, enabled by default, carrying the agent, optional job and volume
 * details of a failed recovery point check.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RecoveryPointCheck
{
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class RecoveryPointCheckFailedEvent : EventBase<RecoveryPointCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RecoveryPointCheckFailedEvent;
    }
}

/*
 * Warning-level agent event, enabled by default, using the recovery point check details; the other
 * two skip events use Info level.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RecoveryPointCheck
{
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class NightlyRecoveryPointCheckSkippedEvent : EventBase<RecoveryPointCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.NightlyRecoveryPointCheckSkippedEvent;
    }
}

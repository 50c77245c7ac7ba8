/*
 * Error-level core event, enabled by default and with no parent job event type, carrying the
 * dedupe cache job details.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.DedupeCache
{
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true)]
    public class InitializeDedupeCacheFailedEvent : EventBase<DedupeCacheJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.InitializeDedupeCacheFailedEvent;
    }
}

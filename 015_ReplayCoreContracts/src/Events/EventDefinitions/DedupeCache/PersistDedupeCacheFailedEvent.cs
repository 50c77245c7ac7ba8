/*
 * Error-level core event, enabled by default unlike the started and completed persist events, with
 * BackgroundJobFailedEvent as parent type and dedupe cache job details.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.DedupeCache
{
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class PersistDedupeCacheFailedEvent : EventBase<DedupeCacheJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.PersistDedupeCacheFailedEvent;
    }
}

/*
 * Warning-level core event, disabled by default, with BackgroundJobCompletedEvent as parent type
 * and the dedupe cache job details, including the cache paths, as payload.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.DedupeCache
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class PersistDedupeCacheCompletedEvent : EventBase<DedupeCacheJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.PersistDedupeCacheCompletedEvent;
    }
}

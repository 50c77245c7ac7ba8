/*
 * Warning-level core event, disabled by default, with BackgroundJobStartedEvent as parent type and
 * the dedupe cache job details, including both cache paths, as payload.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.DedupeCache
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class PersistDedupeCacheStartedEvent : EventBase<DedupeCacheJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.PersistDedupeCacheStartedEvent;
    }
}

/*
 * Warning-level core event, enabled by default, with BackgroundJobCompletedEvent as parent type
 * and the boot CD file path as its details.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class BootCdCreatedEvent : EventBase<BootCdEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BootCdCreatedEvent;
    }
}

/*
 * Error-level core event, enabled by default, with BackgroundJobFailedEvent as parent type and the
 * boot CD file path as its details.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class BootCdFailedEvent : EventBase<BootCdEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BootCdFailedEvent;
    }
}

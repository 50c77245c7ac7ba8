/*
 * Info-level core event, enabled by default, with BackgroundJobCanceledEvent as parent type and
 * BootCdEventDetailsInfo carrying the boot CD file path.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Info, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class BootCdCancelledEvent : EventBase<BootCdEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BootCdCancelledEvent;
    }
}

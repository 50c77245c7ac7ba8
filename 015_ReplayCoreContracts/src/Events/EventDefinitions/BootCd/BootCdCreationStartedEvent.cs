/*
 * Warning-level core event, enabled by default, with BackgroundJobStartedEvent as parent type and
 * BootCdEventDetailsInfo, which holds only the boot CD file path, as details.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class BootCdCreationStartedEvent : EventBase<BootCdEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BootCdCreationStartedEvent;            
    }
}

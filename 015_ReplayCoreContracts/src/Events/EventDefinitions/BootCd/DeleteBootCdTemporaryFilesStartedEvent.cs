/*
 * Warning-level core event, disabled by default, with BackgroundJobStartedEvent as parent type and
 * the boot CD path and current temporary path as details.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class DeleteBootCdTemporaryFilesStartedEvent : EventBase<DeleteBootCdTemporaryFilesEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.DeleteBootCdTemporaryFilesStartedEvent;
    }
}

/*
 * Warning-level core event, disabled by default, with BackgroundJobCompletedEvent as parent type
 * and DeleteBootCdTemporaryFilesEventDetailsInfo, holding the boot CD and temporary paths, as
 * details.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class DeleteBootCdTemporaryFilesCompletedEvent : EventBase<DeleteBootCdTemporaryFilesEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.DeleteBootCdTemporaryFilesCompletedEvent;
    }
}

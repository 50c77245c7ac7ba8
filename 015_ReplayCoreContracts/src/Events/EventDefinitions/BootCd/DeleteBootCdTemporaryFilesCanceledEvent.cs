/*
 * Info-level core event, disabled by default, with BackgroundJobCanceledEvent as parent type,
 * carrying the boot CD path and the current temporary path as details.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Info, EventScope.Core, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class DeleteBootCdTemporaryFilesCanceledEvent : EventBase<DeleteBootCdTemporaryFilesEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.DeleteBootCdTemporaryFilesCanceledEvent;
    }
}

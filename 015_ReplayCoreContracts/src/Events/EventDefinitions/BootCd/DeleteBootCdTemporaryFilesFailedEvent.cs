/*
 * Error-level core event with BackgroundJobFailedEvent as parent type; unlike the started,
 * completed and canceled cleanup events it is enabled by default, and it carries both paths.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class DeleteBootCdTemporaryFilesFailedEvent : EventBase<DeleteBootCdTemporaryFilesEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.DeleteBootCdTemporaryFilesFailedEvent;
    }
}

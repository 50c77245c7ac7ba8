
/*
 * Declares the informational auto-update event, unscoped and enabled by default, with
 * BackgroundJobCompletedEvent as its parent event type; it carries AutoUpdateEventDetailsInfo and
 * logs as UpdateFinishedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate
{
    using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

    [EventAttribute(EventLevel.Informational, EventScope.None, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class UpdateFinishedEvent : EventBase<AutoUpdateEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.UpdateFinishedEvent; }
        }
    }
}

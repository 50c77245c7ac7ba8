
/*
 * Declares the error-level auto-update event, unscoped and enabled by default, with
 * BackgroundJobFailedEvent as its parent event type; it carries AutoUpdateEventDetailsInfo and
 * logs as UpdateFailedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate
{
    using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

    [EventAttribute(EventLevel.Error, EventScope.None, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class UpdateFailedEvent : EventBase<AutoUpdateEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.UpdateFailedEvent; }
        }
    }
}

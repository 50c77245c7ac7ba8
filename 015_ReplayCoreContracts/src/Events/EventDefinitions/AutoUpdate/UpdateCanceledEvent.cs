
/*
 * Declares the warning-level auto-update event, unscoped and enabled by default, with
 * BackgroundJobCanceledEvent as its parent event type; it carries AutoUpdateEventDetailsInfo and
 * logs as UpdateCanceledEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate
{
    using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

    [EventAttribute(EventLevel.Warning, EventScope.None, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class UpdateCanceledEvent : EventBase<AutoUpdateEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.UpdateCanceledEvent; }
        }
    }
}


/*
 * Declares the informational auto-update event, unscoped and enabled by default, with
 * BackgroundJobStartedEvent as its parent event type; it carries AutoUpdateEventDetailsInfo and
 * logs as UpdateStartedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate
{
    using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

    [EventAttribute(EventLevel.Informational, EventScope.None, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class UpdateStartedEvent : EventBase<AutoUpdateEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.UpdateStartedEvent; }
        }
    }
}

/*
 * Defines an Info-level Server-scope rollback finished event. It is linked to
 * BackgroundJobCompletedEvent as its ParentEventType and carries RollbackEventDetailsInfo.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[Event(EventLevel.Info, EventScope.Server, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCompletedEvent))]
	public class RollbackFinishedEvent : EventBase<RollbackEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RollbackFinishedEvent; }
		}
	}
}

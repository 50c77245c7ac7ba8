/*
 * Defines an Error-level Server-scope rollback failure event. It is linked to
 * BackgroundJobFailedEvent as its ParentEventType and carries RollbackEventDetailsInfo.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[Event(EventLevel.Error, EventScope.Server, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
	public class RollbackFailedEvent : EventBase<RollbackEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RollbackFailedEvent; }
		}
	}
}

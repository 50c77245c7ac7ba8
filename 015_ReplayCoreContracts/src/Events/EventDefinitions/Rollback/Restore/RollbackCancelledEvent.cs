/*
 * Defines a Warn-level Server-scope rollback cancellation event. It declares
 * BackgroundJobCanceledEvent as its ParentEventType and carries RollbackEventDetailsInfo.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[Event(EventLevel.Warn, EventScope.Server, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
	public class RollbackCancelledEvent : EventBase<RollbackEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RollbackCancelledEvent; }
		}
	}
}

/*
 * Defines a Warn-level Server-scope event for a cancelled rollback to a recovery instance. Its
 * ParentEventType is BackgroundJobCanceledEvent, and it shares RollbackEventDetailsInfo with plain
 * rollbacks.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[Event(EventLevel.Warn, EventScope.Server, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
	public class RollbackToRecoveryInstanceCancelledEvent : EventBase<RollbackEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RollbackToRecoveryInstanceCancelledEvent; }
		}
	}
}

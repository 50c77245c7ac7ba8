/*
 * Defines an Info-level Server-scope event for a finished rollback to a recovery instance. Its
 * ParentEventType is BackgroundJobCompletedEvent, and it shares RollbackEventDetailsInfo with
 * plain rollbacks.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[Event(EventLevel.Info, EventScope.Server, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCompletedEvent))]
	public class RollbackToRecoveryInstanceFinishedEvent : EventBase<RollbackEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RollbackToRecoveryInstanceFinishedEvent; }
		}
	}
}

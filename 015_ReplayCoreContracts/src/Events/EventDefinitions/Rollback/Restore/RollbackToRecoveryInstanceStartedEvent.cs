/*
 * Defines an Info-level Server-scope event for a started rollback to a recovery instance. Its
 * ParentEventType is BackgroundJobStartedEvent, and it shares RollbackEventDetailsInfo with plain
 * rollbacks.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[Event(EventLevel.Info, EventScope.Server, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobStartedEvent))]
	public class RollbackToRecoveryInstanceStartedEvent : EventBase<RollbackEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RollbackToRecoveryInstanceStartedEvent; }
		}
	}
}

/*
 * Defines an Info-level Server-scope rollback started event. It is linked to
 * BackgroundJobStartedEvent as its ParentEventType and carries RollbackEventDetailsInfo.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[Event(EventLevel.Info, EventScope.Server, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobStartedEvent))]
	public class RollbackStartedEvent : EventBase<RollbackEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RollbackStartedEvent; }
		}
	}
}

/*
 * Defines an Info-level repository deletion event. It is distinct from
 * BackupRepositoryDeletedEvent, which reports a different Windows event log id.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Info, EventScope.BackupRepository, EnabledByDefault = true)]
	public class RepositoryDeleteEvent : EventBase<RepositoryEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RepositoryDeleteEvent; }
		}
	}
}

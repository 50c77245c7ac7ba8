/*
 * Defines the repository-deleted event. It is Info level, in BackupRepository scope and enabled by
 * default. It carries RepositoryEventDetailsInfo from the DvmRepository namespace and is mapped to
 * its own Windows event log id.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.DvmRepository;

namespace Replay.Core.Contracts.Events.EventDefinitions.BackupRepository
{
	[Event(EventLevel.Info, EventScope.BackupRepository, EnabledByDefault = true)]
	public class BackupRepositoryDeletedEvent : EventBase<RepositoryEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.BackupRepositoryDeletedEvent; }
		}
	}
}

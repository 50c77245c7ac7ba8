/*
 * Defines an Info-level BackupRepository event for a changed file specification. It carries the
 * repository and the Guid of the affected file.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Info, EventScope.BackupRepository, EnabledByDefault = true)]
	public class RepositoryFileSpecificationChangedEvent : EventBase<RepositoryFileSpecificationDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RepositoryFileSpecificationChangedEvent; }
		}
	}
}

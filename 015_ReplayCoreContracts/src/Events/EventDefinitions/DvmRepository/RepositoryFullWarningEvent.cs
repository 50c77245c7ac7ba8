/*
 * Defines a Warn-level BackupRepository event whose details report the repository's percent-full
 * figure.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Warn, EventScope.BackupRepository, EnabledByDefault = true)]
	public class RepositoryFullWarningEvent : EventBase<RepositoryFreeSpaceEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RepositoryFullWarningEvent; }
		}
	}
}

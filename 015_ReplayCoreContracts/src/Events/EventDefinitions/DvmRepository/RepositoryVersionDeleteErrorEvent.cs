/*
 * Defines an Error-level BackupRepository event whose details name the repository version that
 * could not be deleted, along with the wrapped error.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Error, EventScope.BackupRepository, EnabledByDefault = true)]
	public class RepositoryVersionDeleteErrorEvent : EventBase<RepositoryVersionDeleteErrorDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RepositoryVersionDeleteErrorEvent; }
		}
	}
}

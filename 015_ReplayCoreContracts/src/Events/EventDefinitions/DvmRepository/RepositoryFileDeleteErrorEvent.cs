/*
 * Defines an Error-level BackupRepository event whose details add the ulong FileId of the file
 * that could not be deleted.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Error, EventScope.BackupRepository, EnabledByDefault = true)]
	public class RepositoryFileDeleteErrorEvent : EventBase<RepositoryFileDeleteErrorDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RepositoryFileDeleteErrorEvent; }
		}
	}
}

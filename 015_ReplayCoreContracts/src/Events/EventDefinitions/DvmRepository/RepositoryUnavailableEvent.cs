/*
 * Defines an Error-level BackupRepository event for an unavailable repository. It carries the
 * repository id, name and optional error.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Error, EventScope.BackupRepository, EnabledByDefault = true)]
	public class RepositoryUnavailableEvent : EventBase<RepositoryEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RepositoryUnavailableEvent; }
		}
	}
}

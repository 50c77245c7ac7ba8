/*
 * Declares the Warning-level, management-scoped, default-enabled event for low free disk space
 * under a repository, carrying R3RepositoryEventDetailsInfo.
 */
using Replay.Core.Contracts.Settings;


namespace Replay.Core.Contracts.Events.EventDefinitions.R3.R3Repository
{
	[Event(Level = EventLevel.Warning, Scope = EventScope.Management, EnabledByDefault = true)]
	public class R3RepositoryLowDiskFreeSpaceEvent : EventBase<R3RepositoryEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.R3RepositoryLowDiskFreeSpaceEvent; }
		}
	}
}

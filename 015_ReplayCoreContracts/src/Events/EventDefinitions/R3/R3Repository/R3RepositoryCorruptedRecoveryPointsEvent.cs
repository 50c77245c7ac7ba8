/*
 * Declares the Error-level, management-scoped, default-enabled event for corrupted recovery points
 * in a repository, carrying R3RepositoryEventDetailsInfo.
 */
using Replay.Core.Contracts.Settings;


namespace Replay.Core.Contracts.Events.EventDefinitions.R3.R3Repository
{
	[Event(Level = EventLevel.Error, Scope = EventScope.Management, EnabledByDefault = true)]
	public class R3RepositoryCorruptedRecoveryPointsEvent : EventBase<R3RepositoryEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.R3RepositoryCorruptedRecoveryPointsEvent; }
		}
	}
}

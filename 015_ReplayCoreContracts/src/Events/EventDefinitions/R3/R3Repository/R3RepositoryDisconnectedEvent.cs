/*
 * Declares the informational, management-scoped, default-enabled event for a disconnected
 * repository, carrying R3RepositoryEventDetailsInfo and its own id.
 */
using Replay.Core.Contracts.Settings;


namespace Replay.Core.Contracts.Events.EventDefinitions.R3.R3Repository
{
	[Event(Level = EventLevel.Information, Scope = EventScope.Management, EnabledByDefault = true)]
	public class R3RepositoryDisconnectedEvent : EventBase<R3RepositoryEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get
			{
				return WindowsEventLogId.R3RepositoryDisconnectedEvent;
			}
		}
	}
}

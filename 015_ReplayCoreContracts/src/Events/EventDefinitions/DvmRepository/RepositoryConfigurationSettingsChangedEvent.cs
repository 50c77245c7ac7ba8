/*
 * Defines an Info-level BackupRepository event for changed repository configuration settings. It
 * carries the repository id, name and optional error through RepositoryEventDetailsInfo.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Info, EventScope.BackupRepository, EnabledByDefault = true)]
	public class RepositoryConfigurationSettingsChangedEvent : EventBase<RepositoryEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.RepositoryConfigurationSettingsChangedEvent; }
		}
	}
}

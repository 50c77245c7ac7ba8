/*
 * Defines an Info-level, default-enabled event in BackupRepository scope. Unlike its neighbours,
 * it carries the plain EventDetailsInfo base type rather than a repository-specific details class.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Info, EventScope.BackupRepository, EnabledByDefault = true)]
	public class AddExistentRepositoriesEvent : EventBase<EventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.AddExistentRepositoriesEvent; }
		}
	}
}

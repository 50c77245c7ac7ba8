/*
 * Defines an Error-level, default-enabled event in Global scope rather than BackupRepository
 * scope. Its details are an AgentRecoveryPointsInMultipleRepositoriesEventDetailsInfo, and the
 * override fixes its Windows event log id.
 */
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[Event(EventLevel.Error, EventScope.Global, EnabledByDefault = true)]
	public sealed class AgentRecoveryPointsPresentInMultipleRepositoriesEvent : EventBase<AgentRecoveryPointsInMultipleRepositoriesEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.AgentRecoveryPointsPresentInMultipleRepositoriesEvent; }
		}
	}
}

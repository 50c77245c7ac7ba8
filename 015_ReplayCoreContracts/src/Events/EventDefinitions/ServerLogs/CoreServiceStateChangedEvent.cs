/*
 * Declares the informational, default-enabled event for a change of the core service's state,
 * whose payload carries the new ServiceState.
 */
using Replay.Core.Contracts.Diagnostics;

namespace Replay.Core.Contracts.Events.EventDefinitions.ServerLogs
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class CoreServiceStateChangedEvent : EventBase<CoreServiceStateDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.CoreServiceStateChangedEvent; }
		}
	}
}

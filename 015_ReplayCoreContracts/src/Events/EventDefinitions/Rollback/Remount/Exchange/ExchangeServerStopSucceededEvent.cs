/*
 * Defines an Info-level event in AgentUsage scope for a successful Exchange server stop. It uses
 * the single-agent, single-job Exchange details.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount.Exchange
{
	[Event(EventLevel.Info, EventScope.AgentUsage, EnabledByDefault = true)]
	public class ExchangeServerStopSucceededEvent : EventBase<ExchangeServerEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ExchangeServerStopSucceededEvent; }
		}
	}
}

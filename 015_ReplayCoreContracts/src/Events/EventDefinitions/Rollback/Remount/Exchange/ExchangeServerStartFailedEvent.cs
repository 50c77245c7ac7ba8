/*
 * Defines an Error-level event in AgentUsage scope for a failed Exchange server start. It uses the
 * single-agent, single-job Exchange details.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount.Exchange
{
	[Event(EventLevel.Error, EventScope.AgentUsage, EnabledByDefault = true)]
	public class ExchangeServerStartFailedEvent : EventBase<ExchangeServerEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ExchangeServerStartFailedEvent; }
		}
	}
}

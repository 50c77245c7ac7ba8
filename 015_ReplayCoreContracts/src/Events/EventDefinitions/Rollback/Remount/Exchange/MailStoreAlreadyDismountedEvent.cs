/*
 * Defines an Info-level AgentUsage event for a mail store found already dismounted. It carries
 * ExchangeRemountEventDetailsInfo rather than the server details.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount.Exchange
{
	[Event(EventLevel.Info, EventScope.AgentUsage, EnabledByDefault = true)]
	public class MailStoreAlreadyDismountedEvent : EventBase<ExchangeRemountEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.MailStoreAlreadyDismountedEvent; }
		}
	}
}

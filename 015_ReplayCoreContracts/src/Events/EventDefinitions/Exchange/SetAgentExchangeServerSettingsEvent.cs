/*
 * Declares the informational, agent-scoped, default-enabled event for changed Exchange server
 * settings on an agent, carrying ExchangeEventDetailsInfo so it names that single agent.
 */
using Replay.Core.Contracts;
using Replay.Core.Contracts.Settings;
using Replay.Core.Contracts.Events.EventDefinitions;


namespace Replay.Core.Contracts.Events.EventDefinitions.Exchange
{
	[Event(Level = EventLevel.Information, Scope = EventScope.Agent, EnabledByDefault = true)]
	public class SetAgentExchangeServerSettingsEvent : EventBase<ExchangeEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.SetAgentExchangeServerSettingsEvent; }
		}
	}
}

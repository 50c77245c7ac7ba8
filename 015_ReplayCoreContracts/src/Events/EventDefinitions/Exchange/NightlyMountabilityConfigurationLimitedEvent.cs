/*
 * Declares the Warning-level, agent-scoped, default-enabled event for a limited nightly
 * mountability configuration, carrying ExchangeEventDetailsInfo and its own event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Exchange
{
    [Event(Level = EventLevel.Warning, Scope = EventScope.Agent, EnabledByDefault = true)]
    public class NightlyMountabilityConfigurationLimitedEvent : EventBase<ExchangeEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.NightlyMountabilityConfigurationLimitedEvent; }
        }
    }
}

/*
 * Declares a warning-level, server-scoped, default-enabled event whose payload is
 * NightlyJobConfigurationSetupDetailsInfo, logged as NightlyJobConfigurationSetupFailedEvent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.NightlyJobs
{
    [EventAttribute(EventLevel.Warning, EventScope.Server, EnabledByDefault = true)]
    public class NightlyJobConfigurationSetupFailedEvent : EventBase<NightlyJobConfigurationSetupDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.NightlyJobConfigurationSetupFailedEvent; }
        }
    }
}

/*
 * Declares the informational, default-enabled event raised when a cloud account's configuration
 * changes; its details type is CloudEventDetailsInfo and it reports its own Windows event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
    [Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
    public class CloudAccountConfigurationChangedEvent : EventBase<CloudEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CloudAccountConfigurationChangedEvent; }
        }
    }
}

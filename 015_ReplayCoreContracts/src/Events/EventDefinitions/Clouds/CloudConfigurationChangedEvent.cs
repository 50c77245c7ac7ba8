/*
 * Declares the informational, default-enabled event for a changed cloud configuration, sharing the
 * CloudEventDetailsInfo payload with the cloud account event and reporting its own Windows event
 * log id.
 */
using Replay.Core.Contracts;
using Replay.Core.Contracts.Settings;
using Replay.Core.Contracts.Events.EventDefinitions;


namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class CloudConfigurationChangedEvent : EventBase<CloudEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.CloudConfigurationChangedEvent; }
		}
	}
}

/*
 * Declares the informational, default-enabled event for a cloud virtual machine deployment that
 * completed successfully, carrying DeployCloudVirtualMachineEventDetailsInfo and reporting its own
 * Windows event log id for the event log.
 */
using Replay.Core.Contracts;
using Replay.Core.Contracts.Settings;
using Replay.Core.Contracts.Events.EventDefinitions;


namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class DeployCloudVirtualMachineSucceededEvent : EventBase<DeployCloudVirtualMachineEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.DeployCloudVirtualMachineSucceededEvent; }
		}
	}
}

/*
 * Declares the informational, default-enabled event for a cloud virtual machine deployment that
 * has started, carrying DeployCloudVirtualMachineEventDetailsInfo so it shares agent, machine and
 * cloud type fields with the other deployment events.
 */
using Replay.Core.Contracts;
using Replay.Core.Contracts.Settings;
using Replay.Core.Contracts.Events.EventDefinitions;


namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class DeployCloudVirtualMachineStartedEvent : EventBase<DeployCloudVirtualMachineEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.DeployCloudVirtualMachineStartedEvent; }
		}
	}
}

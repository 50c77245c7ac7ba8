/*
 * Declares the Error-level, default-enabled event for a failed cloud virtual machine deployment,
 * using the same DeployCloudVirtualMachineEventDetailsInfo payload as the queued, started,
 * succeeded and canceled events.
 */
using Replay.Core.Contracts;
using Replay.Core.Contracts.Settings;
using Replay.Core.Contracts.Events.EventDefinitions;


namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
	[Event(Level = EventLevel.Error, Scope = EventScope.None, EnabledByDefault = true)]
	public class DeployCloudVirtualMachineFailedEvent : EventBase<DeployCloudVirtualMachineEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.DeployCloudVirtualMachineFailedEvent; }
		}
	}
}

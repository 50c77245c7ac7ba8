/*
 * Declares the informational, default-enabled event for a cloud virtual machine deployment placed
 * in the queue, carrying DeployCloudVirtualMachineEventDetailsInfo and its own Windows event log
 * id.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Settings;

namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class DeployCloudVirtualMachineQueuedEvent : EventBase<DeployCloudVirtualMachineEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.DeployCloudVirtualMachineQueuedEvent; }
		}
	}
}

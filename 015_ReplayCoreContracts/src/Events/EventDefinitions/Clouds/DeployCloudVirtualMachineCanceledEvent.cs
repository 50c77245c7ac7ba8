/*
 * Declares the Warning-level event for a canceled cloud virtual machine deployment, carrying
 * DeployCloudVirtualMachineEventDetailsInfo and its own Windows event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
    [Event(Level = EventLevel.Warning, Scope = EventScope.None, EnabledByDefault = true)]
    public class DeployCloudVirtualMachineCanceledEvent : EventBase<DeployCloudVirtualMachineEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DeployCloudVirtualMachineCanceledEvent; }
        }
    }
}

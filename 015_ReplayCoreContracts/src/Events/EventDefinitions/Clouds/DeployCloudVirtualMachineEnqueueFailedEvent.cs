/*
 * Declares the Error-level event for a cloud virtual machine deployment that could not be
 * enqueued, carrying DeployCloudVirtualMachineEventDetailsInfo and its own event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
    [Event(Level = EventLevel.Error, Scope = EventScope.None, EnabledByDefault = true)]
    public class DeployCloudVirtualMachineEnqueueFailedEvent : EventBase<DeployCloudVirtualMachineEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DeployCloudVirtualMachineEnqueueFailedEvent; }
        }
    }
}

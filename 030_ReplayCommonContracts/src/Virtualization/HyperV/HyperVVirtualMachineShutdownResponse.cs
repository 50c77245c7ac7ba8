namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class reflects the normal responce for VM powering off request.
    /// </summary>
    [DataContract(Name = "hyperVVirtualMachineShutdownRespose", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVVirtualMachineShutdownResponse
    {
        /// <summary>
        /// Gets or sets the value indicating whether VM was powered off initially.
        /// </summary>
        [DataMember(Name = "poweredOffInitially")]
        public bool PoweredOffInitially { get; set; }

        /// <summary>
        /// Gets or sets the VM's initial power state.
        /// </summary>
        [DataMember(Name = "initialPowerState")]
        public VirtualMachinePowerState InitialPowerState { get; set; }
    }
}

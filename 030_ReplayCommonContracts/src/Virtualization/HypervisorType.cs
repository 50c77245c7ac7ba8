using System;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// Types of hypervisors.
    /// </summary> 
    public enum HypervisorType
    {
        /// <summary>
        /// This machine is not a hypervisor.
        /// </summary>
        NotAHypervisor,

        /// <summary>
        /// ESX hypervisor.
        /// </summary>
        Esx,

        /// <summary>
        /// HyperV server hypervisor.
        /// </summary>
        HyperVServer,

        /// <summary>
        /// HyperV cluster hypervisor.
        /// </summary>
        HyperVCluster,

        /// <summary>
        /// An undefined hypervisor has been introduced.
        /// </summary>
        UndefinedHypervisor = Int32.MaxValue
    }
}

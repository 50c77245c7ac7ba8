namespace Replay.Core.Contracts.HyperV.Agents
{
    using System.Collections.Generic;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Describes a base hyper-v agent.
    /// </summary>
    public interface IHyperVAgent : IProtectedAgent
    {
        /// <summary>
        /// Gets a virtual machine summary.
        /// </summary>
        /// <param name="virtualMachineIds">The virtual machine ids.</param>
        /// <returns>Virtual machine summary.</returns>
        HyperVVirtualMachineSummary GetSharedVhdxVirtualMachineSummary(IEnumerable<System.Guid> virtualMachineIds);

        /// <summary>
        /// Protect the specified volumes for machines.
        /// </summary>
        /// <param name="volumesToProtect">The volumes to protect.</param>
        /// <param name="virtualMachineIds">The virtual machine ids.</param>
        void ProtectVirtualMachineVolumes(VolumeNameCollection volumesToProtect, IEnumerable<System.Guid> virtualMachineIds);
    }
}

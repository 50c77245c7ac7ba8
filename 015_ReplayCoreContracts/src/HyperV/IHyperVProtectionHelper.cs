namespace Replay.Core.Contracts.HyperV
{
    using System.Collections.Generic;

    using Replay.Agent.Contracts.HyperV.Protection;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.HyperV.Agents;

    /// <summary>
    /// Helper for Hyper-V protection
    /// </summary>
    public interface IHyperVProtectionHelper
    {
        /// <summary>
        /// Creates agent descriptor for Hyper-V virtual machine.
        /// </summary>
        /// <param name="virtualMachineSummary">The virtual machine summary.</param>
        /// <param name="parentClusterDescriptor">The parent cluster descriptor.</param>
        /// <returns>The Hyper-V virtual machine descriptor.</returns>
        AgentDescriptor CreateHyperVVirtualMachineDescriptor(HyperVVirtualMachineSummary virtualMachineSummary, AgentDescriptor parentClusterDescriptor);

        /// <summary>
        /// Gets the Hyper-V virtual machine agent client.
        /// </summary>
        /// <param name="virtualMachineSummary">The Hyper-V virtual machine summary.</param>
        /// <param name="parentClusterDescriptor">The service descriptor of parent Hyper-V cluster.</param>
        /// <returns>Hyper-V virtual machine agent client.</returns>
        IHyperVVirtualMachineAgentClient GetHyperVVirtualMachineAgentClient(HyperVVirtualMachineSummary virtualMachineSummary, AgentDescriptor parentClusterDescriptor);

        /// <summary>
        /// Pause volumes backup processes.
        /// </summary>
        /// <param name="volumeNames">Collection of volume names to protect.</param>
        /// <param name="protectionConfiguration">Configurates how to protect agent's data</param>
        /// <param name="resourceType">Resource type of virtual machine to protect</param>
        /// <param name="parentServerAgent">Hyper-V server agent</param>
        /// <param name="agentDescriptor">Identifies target service instance on the network.</param>
        PauseResumeProtectionResult PauseProtection(
            VolumeNameCollection volumeNames,
            AgentProtectionConfiguration protectionConfiguration,
            VirtualMachineResourceType resourceType,
            IHyperVServerAgent parentServerAgent,
            AgentDescriptor agentDescriptor);

        /// <summary>
        /// Resume volumes backup processes.
        /// </summary>
        /// <param name="volumeNames">Collection of volume names to protect.</param>
        /// <param name="protectionConfiguration">Configurates how to protect agent's data.</param>
        /// <param name="resourceType">Resource type of virtual machine to protect.</param>
        /// <param name="parentServerAgent">Hyper-V server agent.</param>
        /// <param name="agentDescriptor">Identifies target service instance on the network.</param>
        PauseResumeProtectionResult ResumeProtection(
            VolumeNameCollection volumeNames,
            AgentProtectionConfiguration protectionConfiguration,
            VirtualMachineResourceType resourceType,
            IHyperVServerAgent parentServerAgent,
            AgentDescriptor agentDescriptor);

        /// <summary>
        /// Attempts to find volumes stored on the Host to protect and protects them.
        /// </summary>
        /// <param name="volumesToProtect">Collection of volume names to protect.</param>
        /// <param name="parentServerAgent">Hyper-V server agent.</param>
        /// <param name="protectionConfiguration">Configurates how to protect agent's data.</param>
        /// <param name="virtualMachineId">VM identifier for which to protect volumes</param>
        /// <param name="resourceType">Resource type of virtual machine to protect.</param>
        /// <param name="agentDescriptor">Identifies target service instance on the network</param>
        /// <param name="pauseResumeProtectionResult">Result of pause volumes backup processes.</param>
        void ProtectVolumes(
            VolumeNameCollection volumesToProtect,
            IHyperVServerAgent parentServerAgent,
            AgentProtectionConfiguration protectionConfiguration,
            System.Guid virtualMachineId,
            VirtualMachineResourceType resourceType,
            AgentDescriptor agentDescriptor,
            PauseResumeProtectionResult pauseResumeProtectionResult = null);

        /// <summary>
        /// Updates the protected files.
        /// </summary>
        /// <param name="snapshotSetIds">The snapshot set ids.</param>
        /// <param name="agentVolumes">The agent volumes.</param>
        /// <param name="parentServerAgent">The parent server agent.</param>
        /// <param name="resourceType">Type of the resource.</param>
        /// <param name="metadata">The metadata.</param>
        /// <param name="agentDescriptor">Identifies target service instance on the network</param>
        void UpdateProtectedFiles(
            IEnumerable<System.Guid> snapshotSetIds,
            AgentVolumeCollection agentVolumes,
            IHyperVServerAgent parentServerAgent,
            VirtualMachineResourceType resourceType,
            Common.Contracts.Metadata.AgentMetadata metadata,
            AgentDescriptor agentDescriptor);

        /// <summary>
        /// Pause volumes backup processes.
        /// </summary>
        /// <param name="volumeName">Volume name to protect.</param>
        /// <param name="protectionConfiguration">Configurates how to protect agent's data</param>
        /// <param name="resourceType">Resource type of virtual machine to protect.</param>
        /// <param name="parentServerAgent">Hyper-V server agent.</param>
        /// <param name="agentDescriptor">Identifies target service instance on the network.</param>
        PauseResumeProtectionResult PauseProtection(
            VolumeName volumeName,
            AgentProtectionConfiguration protectionConfiguration,
            VirtualMachineResourceType resourceType,
            IHyperVServerAgent parentServerAgent,
            AgentDescriptor agentDescriptor);

        /// <summary>
        /// Resume volumes backup processes.
        /// </summary>
        /// <param name="volumeName">Volume name to protect.</param>
        /// <param name="protectionConfiguration">Configurates how to protect agent's data.</param>
        /// <param name="resourceType">Resource type of virtual machine to protect.</param>
        /// <param name="parentServerAgent">Hyper-V server agent.</param>
        /// <param name="agentDescriptor">Identifies target service instance on the network.</param>
        PauseResumeProtectionResult ResumeProtection(
            VolumeName volumeName,
            AgentProtectionConfiguration protectionConfiguration,
            VirtualMachineResourceType resourceType,
            IHyperVServerAgent parentServerAgent,
            AgentDescriptor agentDescriptor);

        /// <summary>
        /// Creates the volumes unprotect request.
        /// </summary>
        /// <param name="agentVolumes">The agent volumes.</param>
        /// <param name="virtualMachineId">The VM id.</param>
        VolumesUnprotectRequest CreateVolumesUnprotectRequest(
            IEnumerable<AgentVolume> agentVolumes,
            System.Guid virtualMachineId);

        /// <summary>
        /// Tries to unprotect the volume drives.
        /// </summary>
        /// <param name="hyperVServerAgent">Hyper-V server agent.</param>
        /// <param name="unprotectRequest">Unprotect request.</param>
        void TryUnprotectVirtualMachineVolumes(IHyperVServerAgent hyperVServerAgent, VolumesUnprotectRequest unprotectRequest);

        /// <summary>
        /// Unprotect volume files.
        /// </summary>
        /// <param name="volumeFiles">List of volume files.</param>
        void UnprotectVolumeFiles(VolumeFilesCollection volumeFiles);
    }
}

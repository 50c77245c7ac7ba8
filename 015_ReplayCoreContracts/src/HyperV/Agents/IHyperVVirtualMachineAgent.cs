namespace Replay.Core.Contracts.HyperV.Agents
{
    using System.Collections.Generic;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Describes a hyper-v virtual machine agent.
    /// </summary>
    public interface IHyperVVirtualMachineAgent :
        IProtectedAgent
    {
        /// <summary>
        /// Gets or sets the Hyper-V resource type of the virtual machine.
        /// </summary>
        VirtualMachineResourceType ResourceType { get; set; }

        /// <summary>
        /// Gets or sets virtual machine id.
        /// </summary>
        System.Guid VirtualMachineId { get; set; }

        /// <summary>
        /// Sets the new parent.
        /// </summary>
        /// <param name="newParent">The new parent.</param>
        void SetParentHyperVServerAgent(IHyperVServerAgent newParent);

        /// <summary>
        /// Gets the parent hyper-v server agent.
        /// </summary>
        /// <returns>The parent hyper-v server agent.</returns>
        IHyperVServerAgent GetParentHyperVServerAgent();

        /// <summary>
        /// Configures the settings.
        /// </summary>
        /// <param name="parentSever">The parent sever.</param>
        void ConfigureSettings(IHyperVServerAgent parentSever);

        /// <summary>
        /// Protects the volumes.
        /// </summary>
        /// <param name="volumesToProtect">The volumes to protect.</param>
        void ProtectVolumes(VolumeNameCollection volumesToProtect);

        /// <summary>
        /// Unprotects the virtual machine volumes.
        /// </summary>
        /// <param name="volumesToUnprotect">The volumes to unprotect.</param>
        void UnprotectVirtualMachineVolumes(AgentVolumeCollection volumesToUnprotect);

        /// <summary>
        /// Updates the protected files.
        /// </summary>
        /// <param name="snapshotSetIds">The snapshot set ids.</param>
        void UpdateProtectedFiles(IEnumerable<System.Guid> snapshotSetIds);

        /// <summary>
        /// Pauses the protection for volumes.
        /// </summary>
        /// <param name="volumeNames">The volume names.</param>
        /// <returns><see cref="PauseResumeProtectionResult"/> structure.</returns>
        PauseResumeProtectionResult PauseProtection(VolumeNameCollection volumeNames);

        /// <summary>
        /// Resumes the protection for volumes.
        /// </summary>
        /// <param name="volumeNames">The volume names.</param>
        /// <returns><see cref="PauseResumeProtectionResult"/> structure.</returns>
        PauseResumeProtectionResult ResumeProtection(VolumeNameCollection volumeNames);

        /// <summary>
        /// Indicates if there are any volumes located on the remote SMB server.
        /// </summary>
        /// <param name="smbServerAgentId">The SMB server agent identifier.</param>
        /// <returns>True if there are; otherwise, false.</returns>
        bool HasVolumesLocatedOnRemoteServer(System.Guid smbServerAgentId);

        /// <summary>
        /// Removes volume files if they are obsolete.
        /// </summary>
        /// <param name="snapshotSetIds">The snapshot set ids.</param>
        /// <param name="volumeNames">The volume names.</param>
        void RemoveObsoleteVolumeFiles(IEnumerable<System.Guid> snapshotSetIds, ICollection<VolumeName> volumeNames);
    }
}

namespace Replay.Core.Contracts.HyperV.Agents
{
    using System.Collections.Generic;
    using System.Threading;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata.Cluster;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Common.Contracts.Virtualization.HyperV.Protection;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Describes a hyper-v cluster agent.
    /// </summary>
    public interface IHyperVClusterAgent :
        IProtectedAgent,
        IAgent,
        IHyperVAgent,
        IHypervisorAgent
    {
        /// <summary>
        /// Gets the protected nodes.
        /// </summary>
        ICollection<IHyperVServerAgent> ProtectedClusterNodes { get; }

        /// <summary>
        /// Gets the agent running on the hyper-v cluster nodes.
        /// Added to avoid external call while unlocking wizard.
        /// </summary>
        ICollection<IHyperVServerAgent> ActiveClusterNodes { get; }

        /// <summary>
        /// Gets the virtual machine agents.
        /// </summary>
        ICollection<IHyperVVirtualMachineAgent> VirtualMachineAgents { get; }

        /// <summary>
        /// Gets or sets the transfer agent client.
        /// It used for connection with replay BackupAgent.
        /// </summary>
        ITransferAgentClient TransferAgentClient { get; set; }

        /// <summary>
        /// Gets the related agents hosts.
        /// </summary>
        StringCollection ClusterRelatedRemoteServers { get; }

        /// <summary>
        /// Gets the remote servers that have shared disk protected that is located on it.
        /// </summary>
        StringCollection SharedDisksRelatedRemoteServers { get; }

        /// <summary>
        /// Gets the virtual machine agent.
        /// </summary>
        /// <param name="machineId">The machine identifier.</param>
        /// <returns>Virtual machine agent.</returns>
        IHyperVVirtualMachineAgent GetVirtualMachineAgent(System.Guid machineId);

        /// <summary>
        /// Tries to get the hyper-v server agent by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="hyperVServerAgent">The hyper-v server agent.</param>
        /// <returns>True if server agent has been found; otherwise, false.</returns>
        bool TryGetHyperVServerAgentByName(string name, out IHyperVServerAgent hyperVServerAgent);

        /// <summary>
        /// Synchronizes the virtual machine protection settings.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="virtualMachines">The virtual machines.</param>
        void SyncVirtualMachineProtectionSettings(CancellationToken cancellationToken, HyperVVirtualMachineSummaryCollection virtualMachines);

        /// <summary>
        /// Gets the cluster nodes required for protect.
        /// </summary>
        /// <returns>Cluster node collection.</returns>
        ClusterNodeCollection GetClusterNodesRequiredForProtect();

        /// <summary>
        /// Gets the hyper-v virtual machine summary.
        /// </summary>
        /// <param name="hyperVVirtualMachineId">The hyper-v virtual machine id.</param>
        /// <returns>Hyper-v virtual machine summary.</returns>
        HyperVVirtualMachineSummary GetHyperVVirtualMachineSummary(System.Guid hyperVVirtualMachineId);

        /// <summary>
        /// Removes the shared disk from protection configuration.
        /// </summary>
        /// <param name="sharedDiskPathToUnprotect">The shared disk path to unprotect.</param>
        /// <param name="keepTrackingChanges">if set to <c>true</c> [keep tracking changes].</param>
        void RemoveSharedDiskFromProtectionConfiguration(string sharedDiskPathToUnprotect, bool keepTrackingChanges);

        /// <summary>
        /// Updates the protected files.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeNames">The volume names.</param>
        /// <param name="agentDescriptor">The agent descriptor.</param>
        void UpdateProtectedFiles(System.Guid snapshotSetId, VolumeNameCollection volumeNames, AgentDescriptor agentDescriptor);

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
        /// Gets owner nodes id for each specified shared disk volume name.
        /// </summary>
        /// <param name="volumeNames">Volume names.</param>
        /// <returns>Owner nodes ids.</returns>
        IEnumerable<System.Guid> GetSharedDisksOwners(ICollection<VolumeName> volumeNames);

        /// <summary>
        /// Gets owner nodes id for each specified shared disk volume name.
        /// </summary>
        /// <param name="volumeNames">Volume names.</param>
        /// <returns>Owner nodes ids.</returns>
        IEnumerable<HyperVSharedVirtualDiskOwnerInfo> GetSharedDisksOwnerInfos(ICollection<VolumeName> volumeNames);

        /// <summary>
        /// Gets the hyper-v virtual machine agent client.
        /// </summary>
        /// <param name="virtualMachineAgentId">The virtual machine agent id.</param>
        /// <returns>Hyper-v virtual machine agent client.</returns>
        IHyperVVirtualMachineAgentClient GetHyperVVirtualMachineAgentClient(System.Guid virtualMachineAgentId);

        /// <summary>
        /// Indicates if there are any volumes located on the remote SMB server.
        /// </summary>
        /// <param name="smbServerAgentId">The SMB server agent identifier.</param>
        /// <returns>True if there are; otherwise, false.</returns>
        bool HasVolumesLocatedOnRemoteServer(System.Guid smbServerAgentId);

        /// <summary>
        /// Gets volumes from shared VHDX volumes.
        /// </summary>
        /// <returns>Collection of volumes.</returns>
        VolumesCollection GetVolumesFromSharedVhdx();

        /// <summary>
        /// Determines if hyper-v cluster node owns a virtual machine.
        /// </summary>
        /// <param name="virtualMachineId">The virtual machine identifier.</param>
        /// <returns>True if the hyper-v cluster agent owns the specified virtual machine.</returns>
        bool OwnsVirtualMachine(System.Guid virtualMachineId);
    }
}

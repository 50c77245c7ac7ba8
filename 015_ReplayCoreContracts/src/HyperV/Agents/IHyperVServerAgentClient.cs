namespace Replay.Core.Contracts.HyperV.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Replay.Agent.Contracts.HyperV.Metadata;
    using Replay.Agent.Contracts.HyperV.Protection;
    using Replay.Agent.Contracts.HyperV.Protection.VolumeInfo;
    using Replay.Agent.Contracts.HyperV.RegistryCleaner;
    using Replay.Common.Contracts.Virtualization.HyperV.Protection;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Describes operations on the hyper-v server agent client.
    /// </summary>
    public interface IHyperVServerAgentClient : IFileProtectionClient
    {
        /// <summary>
        /// Gets paired agent ids in the registry.
        /// </summary>
        /// <returns>Agent ids.</returns>
        IEnumerable<Guid> GetPairedAgentIds();

        /// <summary>
        /// Removes paired VM agents settings from registry.
        /// </summary>
        /// <param name="agentIds">Agent ids.</param>
        void RemovePairedAgentsSettings(IEnumerable<Guid> agentIds);

        /// <summary>
        /// Starts clean process to cleanup registry keys that are not valid anymore.
        /// </summary>
        void CleanOrphanedRegistryKeys();

        /// <summary>
        /// Gets registry keys cleanup status.
        /// </summary>
        /// <returns><see cref="HyperVOrphanedRegistryKeysCleanStatus"/> structure.</returns>
        HyperVOrphanedRegistryKeysCleanStatus GetRegistryCleanStatus();

        /// <summary>
        /// Gets shared virtual disk collection that listed by hyper-v server agent.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Shared vhdx collection.</returns>
        HyperVSharedVhdxCollection GetSharedVirtualDisks(CancellationToken cancellationToken);

        /// <summary>
        /// Updates the protected volume files.
        /// It is important to know that those files can not be locked to let the driver track them.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="request">The request.</param>
        /// <returns>Protected volumes collection.</returns>
        ProtectedVolumesCollection UpdateProtectedVolumeFiles(Guid snapshotSetId, VolumesProtectionRequest request);

        /// <summary>
        /// Protects the virtual machine volumes.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Protected volumes.</returns>
        ProtectedVolumesCollection ProtectVirtualMachineVolumes(VolumesProtectionRequest request);

        /// <summary>
        /// Gets the volume information shared by this host VSS snapshot.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Virtual machine volumes collection.</returns>
        VirtualMachineVolumesCollection GetVirtualMachineVolumesInformation(VolumesInformationRequest request);

        /// <summary>
        /// Gets the virtual disk paths.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeGuidName">Name of the volume GUID.</param>
        /// <returns>Virtual disk paths.</returns>
        IEnumerable<string> GetVirtualDiskPaths(Guid snapshotSetId, string volumeGuidName);

        /// <summary>
        /// Sets the virtual machine protection settings.
        /// </summary>
        /// <param name="virtualMachinesProtectionSettings">Virtual machines protection settings to be set.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void SetVirtualMachineProtectionSettings(
            VirtualMachineProtectionSettingsCollection virtualMachinesProtectionSettings,
            CancellationToken cancellationToken);
    }
}

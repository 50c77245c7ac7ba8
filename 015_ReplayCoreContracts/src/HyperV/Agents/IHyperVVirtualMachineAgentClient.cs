namespace Replay.Core.Contracts.HyperV.Agents
{
    using System;
    using System.IO;
    using System.Threading;
    using Replay.Agent.Contracts.HyperV.Transfer;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Transfer;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Common.Contracts.Virtualization.HyperV.Protection;
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Describes operations on the HyperV virtual machine agent client.
    /// </summary>
    public interface IHyperVVirtualMachineAgentClient :
        IHyperVRollbackAgentClient,
        IAgentClient,
        IAgentlessClient
    {
        /// <summary>
        /// Gets the agent descriptor.
        /// </summary>
        AgentDescriptor AgentDescriptor { get; }

        /// <summary>
        /// Gets or sets the parent cluster id.
        /// </summary>
        Guid ParentClusterId { get; set; }

        /// <summary>
        /// Gets the cluster driver metadata.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Driver metadata.</returns>
        DriverMetadata GetClusterDriverMetadata(Guid snapshotSetId, HyperVClusterMetadataRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the shared folder driver metadata.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Driver metadata.</returns>
        DriverMetadata GetSharedFolderDriverMetadata(Guid snapshotSetId, HyperVSharedFolderMetadataRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Shuts down this instance.
        /// </summary>
        /// <returns>Response on a shut down operation.</returns>
        HyperVVirtualMachineShutdownResponse Shutdown();

        /// <summary>
        /// Powers on this instance.
        /// </summary>
        void PowerOn();

        /// <summary>
        /// Verifies the connection for current agent client.
        /// </summary>
        /// <returns>Verified agent id for this client.</returns>
        Guid VerifyConnectForCurrentAgentClient();

        /// <summary>
        /// Determines is agent ready to protect.
        /// </summary>
        /// <returns>True if there is no problems, otherwise false.</returns>
        bool IsReadyToProtect();

        /// <summary>
        /// Gets the virtual machine state metadata.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Virtual machine state metadata.</returns>
        HyperVVirtualMachineStateMetadata GetVirtualMachineStateMetadata(CancellationToken cancellationToken);

        /// <summary>
        /// Clears the backup metadata.
        /// </summary>
        void ClearMetadata();

        /// <summary>
        /// Determines whether agent has cached driver metadata.
        /// It can exist after previous successfully done backup.
        /// </summary>
        /// <returns>True if agent has cached driver metadata; otherwise, false.</returns>
        bool HasCachedMetadata();

        /// <summary>
        /// Takes the snapshot.
        /// </summary>
        /// <param name="snapshotTimeout">The snapshot timeout.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Taken snapshot for specified agent machine.</returns>
        TakeSnapshotHyperVResponse TakeSnapshot(
            TimeSpan snapshotTimeout, TakeSnapshotHyperVRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the volume allocated size in bytes.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Stream of blocks for specified volume.</returns>
        Stream GetVolumeAllocatedBlocks(Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the specified hyper-v volume physical disks.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Volume physical disks collection.</returns>
        VolumePhysicalDisksCollection GetVolumePhysicalDisks(Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes the snapshot.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void DeleteSnapshot(Guid snapshotSetId, DeleteSnapshotRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Clears the bitmaps.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        void ClearBitmaps(Guid snapshotSetId);

        /// <summary>
        /// Keeps the machine related snapshot session alive.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        void KeepSessionAlive(Guid snapshotSetId);

        /// <summary>
        /// Gets the volume changed blocks.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="volumeFiles">Protected virtual machine volume files.</param>
        /// <returns>Sends stream of blocks for incremental transfer.</returns>
        Stream GetVolumeChangedBlocks(Guid snapshotSetId, VolumeName volumeName, VolumeFilesCollection volumeFiles, CancellationToken cancellationToken);

        /// <summary>
        /// Sets driver metadata on the agent machine.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set identifier.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="driverMetadata">The driver metadata.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void SetDriverMetadata(Guid snapshotSetId, VolumeName volumeName, DriverMetadata driverMetadata, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes the driver change logs and marks the volume as clean.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void DeleteChangeLogsAndMarkClean(Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        /// <summary>
        /// Determines whether there is any vss error transfer.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <returns>True if there is any error; otherwise, false.</returns>
        bool IsAnyVssErrorDuringTransfer(Guid snapshotSetId);

        /// <summary>
        /// Deletes the shadow copy.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="isBackupSucceeded">if set to <c>true</c> [backup succeeded].</param>
        void DeleteShadowCopy(Guid snapshotSetId, bool isBackupSucceeded);

        /// <summary>
        /// Cancels the snapshot.
        /// </summary>
        void CancelSnapshot();

        /// <summary>
        /// Gets the virtual machine configuration files.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="callback">The action delegate to report the progress.</param>
        /// <returns>Collection of virtual machine configuration files.</returns>
        VirtualMachineConfigurationFileCollection GetVirtualMachineConfigurationFiles(Guid snapshotSetId, CancellationToken cancellationToken, Action<string, ulong, byte[], ulong, uint> callback);

        /// <summary>
        /// Gets the excluded files.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Collection of the files to exclude.</returns>
        ExcludedFilesCollection GetExcludedFiles(Guid snapshotSetId, CancellationToken cancellationToken);
    }
}

namespace Replay.Core.Contracts.VSphere
{
    using System;
    using System.Threading;

    using Replay.Core.Contracts.Agents;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.ShadowCopy;
    using Replay.Common.Contracts.Export;
    using Replay.Core.Contracts.VSphere.DiskVolumes;

    /// <summary>
    /// ESX virtual machine agent client interface.
    /// </summary>
    public interface IEsxVirtualMachineAgentClient : IAgentlessClient
    {
        /// <summary>
        /// Gets a value indicating whether is consolidation needed.
        /// </summary>
        bool IsConsolidationNeeded { get; }

        /// <summary>
        /// Gets the IP.
        /// </summary>
        string Ip { get; }

        /// <summary>
        /// Gets a value indicating whether is log truncation supported.
        /// </summary>
        bool IsLogTruncationSupported { get; }

        /// <summary>
        /// Consolidates the disks.
        /// </summary>
        /// <param name="progressCallback">The progress callback.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        void ConsolidateDisks(Action<int, int> progressCallback, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the cached volumes metadata.
        /// </summary>
        EsxVolumeMetadataCollection GetCachedVolumesMetadata();

        /// <summary>
        /// Gets the volumes residing on nfs device.
        /// </summary>
        /// <returns>Volumes residing on nfs device.</returns>
        VolumeNameCollection GetVolumesResidingOnNfs();

        /// <summary>
        /// Sets the VM proxy process description for client. This method is executed on Media Node side. 
        /// VM proxy process description combines information about presence or absence of the manually installed VDDK.
        /// </summary>
        /// <param name="proxyProcessDescription">Vmproxy process description.</param>
        void SetVMProxyProcessDescriptionForClient(VMProxyProcessDescription proxyProcessDescription);

        /// <summary>
        /// Prepares for the backup.
        /// </summary>
        /// <param name="takeSnapshotTimeout">The take snapshot timeout.</param>
        /// <param name="cleanSnapshotTimeout">The clean snapshot timeout.</param>
        /// <param name="shadowCopyType">Server sent shadow copy type.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        void PrepareForBackup(TimeSpan takeSnapshotTimeout, TimeSpan cleanSnapshotTimeout, ShadowCopyType shadowCopyType, CancellationToken cancellationToken);

        /// <summary>
        /// Prepares for the restore.
        /// </summary>
        /// <param name="takeSnapshotTimeout">The take snapshot timeout.</param>
        /// <param name="cleanSnapshotTimeout">The clean snapshot timeout.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        void PrepareForRestore(TimeSpan takeSnapshotTimeout, TimeSpan cleanSnapshotTimeout, CancellationToken cancellationToken);

        /// <summary>
        /// Ends the backup or restore.
        /// </summary>
        /// <param name="cleanSnapshotTimeout">The clean snapshot timeout.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        void EndBackupOrRestore(TimeSpan cleanSnapshotTimeout, CancellationToken cancellationToken);

        /// <summary>
        /// Powers on recovered VM.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        void PowerOn(CancellationToken cancellationToken);

        /// <summary>
        /// Shutdowns the VM.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>True if guest operations succeeded, otherwise false.</returns>
        bool Shutdown(CancellationToken cancellationToken);
    }
}

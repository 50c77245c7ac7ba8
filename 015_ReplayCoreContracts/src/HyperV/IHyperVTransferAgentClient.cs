namespace Replay.Core.Contracts.HyperV
{
    using System;
    using System.IO;
    using System.Threading;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Virtualization.HyperV;

    /// <summary>
    /// Hyper-V transfer agent interface.
    /// </summary>
    public interface IHyperVTransferAgentClient
    {
        /// <summary>
        /// Gets the volume changed blocks.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="volumeName">Name of the volume GUID.</param>
        /// <param name="volumeFiles">Protected virtual machine volume files.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Sends stream of blocks for incremental transfer.</returns>
        Stream GetVolumeChangedBlocks(Guid snapshotSetId, VolumeName volumeName, VolumeFilesCollection volumeFiles, CancellationToken cancellationToken);

        /// <summary>
        /// Gets driver metadata from transfer agent.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Driver metadata.</returns>
        DriverMetadata GetClusterDriverMetadata(Guid snapshotSetId, HyperVClusterMetadataRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Gets driver metadata from transfer agent.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Driver metadata.</returns>
        DriverMetadata GetSharedFolderDriverMetadata(Guid snapshotSetId, HyperVSharedFolderMetadataRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Keeps the session alive.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        void KeepSessionAlive(Guid snapshotSetId);

        /// <summary>
        /// Clears the bitmaps.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        void ClearBitmaps(Guid snapshotSetId);

        /// <summary>
        /// Marks the consistency level of the volumes snapshots.
        /// </summary>
        /// <param name="volumeName">Name of the volume.</param>
        /// <param name="isConsistent">if set to <c>true</c> the snap is consistent; otherwise, false.</param>
        void MarkVolumesSnapshotsConsistencyLevel(VolumeName volumeName, bool isConsistent);

        /// <summary>
        /// Deletes the shadow copy.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="backupSuccessful">if set to <c>true</c> [backup successful].</param>
        void DeleteShadowCopy(Guid snapshotSetId, bool backupSuccessful);

        /// <summary>
        /// Determines whether there is any vss error transfer.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <returns>True if there is any error; otherwise, false.</returns>
        bool IsAnyVssErrorDuringTransfer(Guid snapshotSetId);

        /// <summary>
        /// Cancels the snapshot.
        /// </summary>
        void CancelSnapshot();
    }
}

/*
 * Defines the agent-side calls a core uses for a snapshot-based transfer, and both the cloud and
 * direct-to-target transfer clients extend it. The calls cover taking a snapshot, reading
 * per-volume data and block streams, adjusting change tracking, and deleting the snapshot. Most
 * calls take a snapshot set id and a volume name, so they act on one volume of a given snapshot
 * set.
 */
using Microsoft.Http;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Transfer;
using System;
using System.IO;
using System.Threading;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Allow transfer data to different targets and should be implemented by inherit.
    /// </summary>
    public interface ITransferAgentClient
    {
        /// <summary>
        /// Request agent take snapshot on agent protected volumes.
        /// </summary>
        /// <param name="snapshotTimeout">The timeout.</param>
        /// <param name="request">TakeSnapshotLocal request</param>
        /// <param name="cancellationToken">The cancellation token to populate CancellationRequested flag for remote operation.</param>
        /// <returns>Response information</returns>
        TakeSnapshotResponse TakeSnapshot(
            TimeSpan snapshotTimeout, TakeSnapshotRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// Takes its own delete timeout as well as the cancellation token, so the caller sets a
        /// bound on the wait separately from cancellation.
        /// </summary>
        void DeleteSnapshot(
            Guid snapshotSetId, TimeSpan deleteSnapshotTimeout, DeleteSnapshotRequest request,
            CancellationToken cancellationToken);

        /// <summary>
        /// Takes no snapshot set id, so it acts on the session as a whole rather than on one
        /// snapshot set.
        /// </summary>
        void KeepSessionAlive();

        Stream StreamVolumePhysicalDisks(
            Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        VolumePhysicalDisksCollection GetVolumePhysicalDisks(
            Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        ShadowCopyFilesCollection GetShadowCopyFile(
            Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        DriverMetadata GetDriverMetadata(Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        void SetDriverMetadata(
            Guid snapshotSetId, VolumeName volumeName, DriverMetadata driverMetadata,
            CancellationToken cancellationToken);

        /// <summary>
        /// The caller reads the returned stream and is responsible for closing it.
        /// </summary>
        Stream GetVolumeChangedBlocks(Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        Stream GetVolumeAllocatedBlocks(Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the raw HTTP response instead of a parsed type, and takes no cancellation token,
        /// so the caller must read and dispose the response.
        /// </summary>
        HttpResponseMessage GetRecordsHash(Guid snapshotSetId, VolumeName volumeName, Stream recordsOffsets);

        void SetVolumeEnablement(
            Guid snapshotSetId, VolumeName volumeName, VolumeEnablement enablement, CancellationToken cancellationToken);

        void DeleteChangeLogsAndMarkClean(
            Guid snapshotSetId, VolumeName volumeName, CancellationToken cancellationToken);

        IncompatibleProductCollection FindIncompatibleProducts(
            IncompatibleProductCollection knownIncompatibleProducts, CancellationToken cancellationToken);
    }
}

/*
 * Defines one snapshot transfer session: the request that began it, its ids, key and timestamps,
 * and the volumes and excluded writers it covers. Per-volume operations take a VolumeName and hand
 * back data as objects, as IBitmap values or as writes into a caller's Stream. KeepAlive,
 * LastActivity and SessionTimedOut concern how long the session lives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Transfer;

namespace Replay.Agent.Contracts.Transfer
{
    public interface ITransferSessionBase : IDisposable
    {
        TakeSnapshotRequest Request { get; }

        DateTime LastActivity { get; }

        String AgentHostName { get; }

        Guid Id { get; }

        String Key { get; }

        Guid SnapshotSetId { get; }

        DateTime Timestamp { get; }

        ICollection<VolumeName> IncludedVolumeNames { get; }

        Collection<ExcludedWriterStatus> ExcludedWritersStatuses { get; }

        /// <summary>
        /// Uses a plain EventHandler, so subscribers learn of the timeout but get no details.
        /// </summary>
        event EventHandler SessionTimedOut;

        /// <summary>
        /// Takes the same backupSucceeded flag as ITransferService.Delete.
        /// </summary>
        void Delete(Boolean backupSucceeded);

        VolumePhysicalDisksCollection GetVolumePhysicalDisks(VolumeName volumeName);

        void StreamVolumePhysicalDisks(VolumeName volumeName, System.IO.Stream stream);

        DriverMetadata GetDriverMetadata(VolumeName volumeName);

        ShadowCopyFilesCollection GetShadowCopyFiles(VolumeName volumeName);

        void SetDriverMetadata(VolumeName volumeName, DriverMetadata driverMetadata);

        void EnableVolume(VolumeName volumeName);

        void DisableVolume(VolumeName volumeName);

        void DeleteChangeLogsAndMarkClean(VolumeName volumeName);

        IBitmap GetVolumeChangedBlocks(VolumeName volumeName);

        IBitmap GetVolumeAllocatedBlocks(VolumeName volumeName);

        //  This method uses offsets and gets ack with a stream of offsets and checksums
        void TransferRecordsHash(VolumeName volumeName, System.IO.Stream recordsOffsets, System.IO.Stream recordsChecksums);

        void KeepAlive();

        /// <summary>
        /// Takes no volume, unlike the Cancel(VolumeName) that the cloud and direct-to-target
        /// sessions add.
        /// </summary>
        void Cancel();
    }
}

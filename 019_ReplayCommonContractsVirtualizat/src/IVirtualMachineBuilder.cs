/*
 * Contract for building a virtual machine from source volumes and disks. It inherits the add,
 * prepare, start and progress members of IVolumesAndDisksWorker. On top of those it adds
 * per-volume export status, custom metadata, and bitmaps of what to copy. It also covers snapshot
 * handling, master boot record and geometry corrections, post-processing writes and removal of the
 * machine.
 */
using System;
using Replay.Common.Contracts.VolumesAndDisksWorker;
using Replay.Common.Containers.Contracts.Collections;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualMachineBuilder : IVolumesAndDisksWorker, IDisposable
    {
        /// <summary>
        /// Keyed by VolumeName; each VolumeExportStatus holds byte counts, the current ExportPhase
        /// and any FailureReason.
        /// </summary>
        IDictionary<VolumeName, VolumeExportStatus> VolumesStatus { get; }

        ConfigurationSetupStatus ConfigurationSetupStatus { get; }
        
        string GetVolumeCustomMetadata(IVolumeMetadata volumeMetadata);

        void SetVolumeCustomMetadata(IVolumeMetadata volumeMetadata, string customMetadata);

        void SetVolumeBlocksToCopy(IVolumeMetadata volumeMetadata, IVolume volume, IBitmap blocksToCopy);
        
        
        string GetDiskCustomMetadata(IDiskMetadata diskMetadata);

        void SetDiskCustomMetadata(IDiskMetadata diskMetadata, string customMetadata);

        /// <summary>
        /// Volumes are selected by a block bitmap and disks by a sector bitmap; only the disk
        /// variant takes forceRecreate.
        /// </summary>
        void SetDiskSectorsToCopy(IDiskMetadata diskMetadata, bool forceRecreate, IDisk disk, IBitmap sectorsToCopy);

        void TakeSnapshot();

        void ClearSnapshot();

        IBitmap GetSectorsInSnapshot(IDiskMetadata disk);

        void AddMasterBootRecord(IDiskMetadata disk);

        void CorrectDiskGeometryOnMasterBootRecord(IDiskMetadata disk);

        void CorrectDiskGeometryOnBootSector(IVolumeMetadata volume, VolumeName mountPoint);

        void WritePostProcessingChangesToVolume(IVolumeMetadata volumeMetadata, IVolume volume, IEnumerable<Tuple<ulong, ulong>> driverChangeLogFileLogicalExtents, IBitmap blocksToCopy);

        void RemoveMachine();

        void DeleteCorruptedDisks();

        void WithOpenedDisks(Action action, VirtualDiskTarget target);
    }
}

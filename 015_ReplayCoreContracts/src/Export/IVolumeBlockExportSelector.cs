namespace Replay.Core.Contracts.Export
{
    using System;
    using System.Collections.Generic;

    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Core.Contracts.RecoveryPoints;

    /// <summary>
    /// The volume blocks export selector interface.
    /// </summary>
    public interface IVolumeBlockExportSelector : IDisposable
    {
        /// <summary>
        /// Adds the volume.
        /// </summary>
        /// <param name="volumeMetadata">The volume metadata.</param>
        /// <param name="mount">The image mount.</param>
        /// <param name="previousExportCustomMetadata">The previous export custom metadata.</param>
        void AddVolume(IRecoveryPointVolumeMetadata volumeMetadata, IVolumeImageReadOnlyMount mount, string previousExportCustomMetadata);

        /// <summary>
        /// Adds the disk.
        /// </summary>
        /// <param name="diskMetadata">The disk metadata.</param>
        /// <param name="previousExportCustomMetadata">The previous export custom metadata.</param>
        void AddDisk(IRecoveryPointDiskMetadata diskMetadata, string previousExportCustomMetadata);

        /// <summary>
        /// Processes added disks and volumes.
        /// </summary>
        void ProcessDisksAndVolumes();

        /// <summary>
        /// Gets the blocks that need to be exported.
        /// </summary>
        /// <param name="volumeMetadata">The volume metadata.</param>
        /// <returns>The bitmap with blocks to be exported.</returns>
        IBitmap GetBlocksToExport(IRecoveryPointVolumeMetadata volumeMetadata);

        /// <summary>
        /// Gets the sectors that need to be exported.
        /// </summary>
        /// <param name="diskMetadata">The disk metadata.</param>
        /// <returns>The bitmap with blocks to be exported.</returns>
        IBitmap GetSectorsToExport(IRecoveryPointDiskMetadata diskMetadata);

        /// <summary>
        /// Returns false if incremental export is performed.
        /// </summary>
        /// <param name="diskMetadata">The disk metadata.</param>
        /// <returns>True or false.</returns>
        bool ShouldRecreateDisk(IRecoveryPointDiskMetadata diskMetadata);

        /// <summary>
        /// Cascades volume and disk failures.
        /// </summary>
        /// <param name="failedDisks">The failed disks.</param>
        /// <param name="failedVolumes">The failed volumes.</param>
        /// <param name="cascadeFailedDisks">The cascade failed disks.</param>
        /// <param name="cascadeFailedVolumes">The cascade failed volumes.</param>
        void CascadeFailures(
            IEnumerable<IRecoveryPointDiskMetadata> failedDisks,
            IEnumerable<IRecoveryPointVolumeMetadata> failedVolumes,
            ICollection<IRecoveryPointDiskMetadata> cascadeFailedDisks,
            ICollection<IRecoveryPointVolumeMetadata> cascadeFailedVolumes);

        /// <summary>
        /// Gets new volume metadata.
        /// </summary>
        /// <param name="volumeMetadata">The volume metadata.</param>
        /// <returns>Volume metadata as string.</returns>
        string GetNewVolumeCustomMetadata(IRecoveryPointVolumeMetadata volumeMetadata);

        /// <summary>
        /// Gets new disk metadata.
        /// </summary>
        /// <param name="diskMetadata">The disk metadata.</param>
        /// <returns>Disk metadata as string.</returns>
        string GetNewDiskCustomMetadata(IRecoveryPointDiskMetadata diskMetadata);
    }
}

namespace Replay.Agent.Contracts.HyperV.Transfer
{
    using System.Collections.Generic;

    using Replay.Agent.Contracts.HyperV.Protection;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Contracts.Metadata.Storage;

    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Common.Containers.Contracts.Collections;

    /// <summary>
    /// Interface for functions used by <see cref="IHyperVTransferService"/> and <see cref="IHyperVTransferSession"/>.
    /// </summary>
    public interface IHyperVTransferFunctions
    {
        /// <summary>
        /// Updates the protected volume files.
        /// </summary>
        /// <param name="request">The protected volume files.</param>
        /// <returns>Protected volumes collection.</returns>
        ProtectedVolumesCollection UpdateProtectedVolumeFiles(VolumesProtectionRequest request);

        /// <summary>
        /// Gets the volume serial number.
        /// </summary>
        /// <param name="guidName">Name of volume.</param>
        /// <returns>Volume serial number as string.</returns>
        string GetVolumeSerial(string guidName);

        /// <summary>
        /// Gets the driver metadata for a volume.
        /// </summary>
        /// <param name="volumeName">The volume name.</param>
        /// <returns>The driver metadata</returns>
        DriverMetadata GetDriverMetadata(VolumeName volumeName);

        /// <summary>
        /// Gets the driver metadata for a volume.
        /// </summary>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="volumeFiles">The volume files.</param>
        /// <returns><see cref="DriverMetadata"/></returns>
        DriverMetadata GetDriverMetadata(VolumeName volumeName, VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Sets the driver metadata for a volume.  Only sets the metadata values which are not set to their default values.
        /// </summary>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="driverMetadata">The driver metadata to set.</param>
        void SetDriverMetadata(VolumeName volumeName, DriverMetadata driverMetadata);

        /// <summary>
        /// Gets the volume physical disks collection.
        /// </summary>
        /// <param name="volumeName">Volume name.</param>
        /// <returns>Volume physical disks collection.</returns>
        /// <exception cref="VolumePhysicalDisksException">Gets thrown in case of errors.</exception>
        VolumePhysicalDisksCollection GetVolumePhysicalDisks(VolumeName volumeName);

        /// <summary>
        /// Gets the volume's changed blocks.
        /// </summary>
        /// <param name="volumeFiles">Volume files.</param>
        /// <param name="volumeName">Volume name.</param>
        /// <returns>Bitmap with setted up changed blocks.</returns>
        /// <exception cref="VolumeChangedBlocksException">Gets thrown in case of errors.</exception>
        IBitmap GetVolumeChangedBlocks(VolumeFilesCollection volumeFiles, string volumeName);

        /// <summary>
        /// Gets the driver metadata for a volume from every agent involved, not just this one. It
        /// takes the same parameters as the two-argument GetDriverMetadata overload, and it has the
        /// same signature as the method on IHyperVTransferSession. A session can therefore pass the
        /// call straight through to these functions, so changing either signature means changing
        /// both.
        /// </summary>
        DriverMetadata GetDriverMetadataForAllInvolvedAgents(VolumeName volumeName, VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Clear changed blocks records.
        /// </summary>
        /// <param name="protectedFilesOnVolumes">All protected volumes to clear blocks.</param>
        /// <param name="transferCompletedVolumes">Volumes for which to skip clearing blocks, since their transfer is completed.</param>
        void ClearBitmaps(IDictionary<string, VolumeFilesCollection> protectedFilesOnVolumes, IEnumerable<string> transferCompletedVolumes);

        /// <summary>
        /// Gets the volume's allocated blocks.
        /// </summary>
        /// <param name="volumeName">Volume name.</param>
        /// <returns>Bitmap with setted up allocated blocks.</returns>
        /// <exception cref="VolumeAllocatedBlocksException">Gets thrown in case of errors.</exception>
        IBitmap GetDeviceAllocatedBlocks(VolumeName volumeName);
    }
}

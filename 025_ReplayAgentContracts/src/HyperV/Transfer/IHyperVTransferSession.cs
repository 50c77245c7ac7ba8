namespace Replay.Agent.Contracts.HyperV.Transfer
{
    using Replay.Agent.Contracts.HyperV.Protection;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Transfer;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Common.Contracts.Virtualization.HyperV;

    /// <summary>
    /// Session for HyperV machine transfer that contains all information about machine.
    /// </summary>
    public interface IHyperVTransferSession : ITransferSession
    {
        /// <summary>
        /// Gets the machine error.
        /// </summary>
        WCFClientBase.ServerError MachineError { get; }

        /// <summary>
        /// Gets a value indicating whether [backup is consistent].
        /// </summary>
        bool IsConsistentSnapshot { get; }

        /// <summary>
        /// Gets driver metadata for all involved agents.
        /// </summary>
        /// <param name="volumeName">Volume name.</param>
        /// <param name="volumeFiles">Files of volume.</param>
        /// <returns>Driver metadata.</returns>
        DriverMetadata GetDriverMetadataForAllInvolvedAgents(VolumeName volumeName, VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Gets the volume's changed blocks.
        /// </summary>
        /// <param name="volumeFiles">Volume files.</param>
        /// <param name="volumeName">Volume name.</param>
        /// <returns>Bitmap with setted up changed blocks.</returns>
        IBitmap GetVolumeChangedBlocks(VolumeFilesCollection volumeFiles, string volumeName);

        /// <summary>
        /// Update Protected Volume Files and return new protected volumes collection.
        /// </summary>
        /// <param name="request">Update Protected Volume Files request options.</param>
        /// <returns>Returns ProtectedVolumesResult container object, contains map
        /// of protected volumes and possible changes for changed protected volumes files map.</returns>
        ProtectedVolumesCollection UpdateProtectedVolumeFiles(VolumesProtectionRequest request);

        /// <summary>
        /// Clears changed blocks records.
        /// </summary>
        void ClearBitmaps();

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
        /// <param name="volumeFiles">The volume files.</param>
        /// <returns>The driver metadata</returns>
        DriverMetadata GetDriverMetadata(VolumeName volumeName, VolumeFilesCollection volumeFiles);
        
        /// <summary>Checks VSS related errors occured during transfer.</summary>
        /// <returns>True if there were VSS related errors occured during transfer, false otherwise.</returns>
        bool IsAnyVssErrorDuringTransfer();

        /// <summary>
        /// Deletes shadow copy created during transfer.
        /// </summary>
        /// <param name="isBackupSucceeded">True if base/incremental backup was succeeded, False otherwise.</param>
        void DeleteShadowCopy(bool isBackupSucceeded);

        /// <summary>
        /// Get original and differencing disks paths.
        /// </summary>
        /// <param name="volumeGuidName">Volume GuidName.</param>
        /// <returns>String Collection.</returns>
        StringCollection GetVirtualDiskPaths(string volumeGuidName);

        /// <summary>
        /// Begins the transfer session initialization process.
        /// </summary>
        void BeginInit();

        /// <summary>
        /// Gets virtual machine configuration files location.
        /// </summary>
        /// <returns>Virtual machine configuration files location.</returns>
        VirtualMachineConfigurationFileCollection GetVirtualMachineConfigurationFiles();

        /// <summary>
        /// Gets excluded files extents for each volume.
        /// </summary>
        /// <returns>Excluded files on each volume.</returns>
        ExcludedFilesCollection GetExcludedFiles();
    }
}

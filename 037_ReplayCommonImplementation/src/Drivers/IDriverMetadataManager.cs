using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Virtualization.Linux;
using Replay.Common.Implementation.Metadata;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Reads and writes the driver metadata kept on each volume, with overloads by mount path,
    /// volume name or partition.
    /// </summary>
    public interface IDriverMetadataManager
    {
        /// <summary>
        /// Provides the path to the bitmap file that we created on the volume
        /// </summary>
        /// <param name="volume">The volume name</param>
        /// <returns>Fully qualified path to Bitmap file on the volume provided</returns>
        string GetBitmapFilePath(Replay.Common.Contracts.Metadata.Storage.VolumeName volume);

        /// <summary>
        /// Provides the path to the Copy-On-Write file that was created on the volume
        /// </summary>
        /// <param name="volume">The volume name</param>
        /// <returns>Fully qualified path to COW storage file</returns>
        string GetCopyOnWriteStorageFilePath(Replay.Common.Contracts.Metadata.Storage.VolumeName volume);

        /// <summary>
        /// Removes the COW file from the specified volume.
        /// COW file is a sparse file that gets allocated by the driver
        /// If one already exists then deletes it
        /// </summary>
        void RemoveCopyOnWriteStorageFile(Replay.Common.Contracts.Metadata.Storage.VolumeName volume);

        /// <summary>
        /// Removes Copy On Write File
        /// </summary>
        void RemoveCopyOnWriteStorageFile(Replay.Common.Implementation.Win32Api.LinuxPartition partition);

        /// <summary>
        /// Parses a file called AAData.md under the the /.blksnap metadata directory
        /// Looks for sigature and version number and populates a structure with all the
        /// other driver information to return to the caller.
        /// </summary>
        VolumeInformation GetVolumeInformation(string mountPath);

        /// <summary>
        /// Same as the mount-path overload, but the volume is identified by name.
        /// </summary>
        VolumeInformation GetVolumeInformation(VolumeName volumeName);

        VolumeInformation GetVolumeInformation(LinuxPartition partition);

        void WriteVolumeInformation(string mountPath, VolumeInformation vi);

        void WriteVolumeInformation(VolumeName volumeName, VolumeInformation vi);

        void WriteVolumeInformation(LinuxPartition partition, VolumeInformation vi);

        bool IsClean(LinuxPartition p);

        bool IsEnabled(LinuxPartition p);

        /// <summary>
        /// Each metadata path parameter defaults to the root directory.
        /// </summary>
        List<string> GetAttachedDevicesFromMetadata(string metadataPath = "/");

        void AddDeviceAttachedMetadata(string devicePath, string metadataPath = "/");

        void RemoveDeviceAttachedMetadata(string devicePath, string metadataPath = "/");

        bool IsBitmapFilePresent(Replay.Common.Implementation.Win32Api.LinuxPartition partition);

        bool IsCopyOnWriteFilePresent(LinuxPartition partition);

        LinuxFileExtents GetMetadataFileExtents(VolumeName volumeName);

        LinuxFileExtents GetMetadataFileExtents(string devicePath, string mountPath, string fsType, ulong clusterSize);

        LinuxFileExtents GetBitmapFileExtents(VolumeName volumeName);

        LinuxFileExtents GetBitmapFileExtents(string devicePath, string mountPath, string fsType, ulong clusterSize);

        LinuxFileExtents GetCopyOnWriteStorageFileExtents(VolumeName volumeName);

        LinuxFileExtents GetCopyOnWriteStorageFileExtents(string devicePath, string mountPath, string fsType,
            ulong clusterSize);

        VolumeMetadataLinux GetMetadataForMountPath(string mountPath);
    }
}

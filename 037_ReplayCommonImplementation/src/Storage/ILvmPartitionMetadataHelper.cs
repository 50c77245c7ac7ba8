using System.Collections.Generic;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Helper interface to get LVM metadata from LVM partitions
    /// </summary>
    public interface ILvmPartitionMetadataHelper
    {
        /// <summary>
        /// Gets LVM metadata.
        /// </summary>
        /// <param name="getCachedMetadata"> If true, returns cached metadata if available to return</param>
        /// <returns> LVM metadata </returns>
        LvmMetadata GetLvmMetadata(bool getCachedMetadata = true);

        /// <summary>
        /// Gets the disk extents of the LVM metadata areas for a disk.
        /// </summary>
        /// <param name="diskNumber">Disk number of interest</param>
        /// <returns>List of disk extents</returns>
        IList<System.Tuple<ulong, ulong>> GetLvmMetadataAreaLocationForDisk(uint diskNumber);

        /// <summary>
        ///  Get a list of LVM dives on a disk
        /// </summary>
        /// <param name="diskNumber">Disk of interest </param>
        /// <returns>List of LVM devices</returns>
        IList<string> GetLvmDevicesForDisk(uint diskNumber);

        /// <summary>
        /// Is the windowsGuidName an LVM volume
        /// </summary>
        /// <param name="windowsGuidName">Volume GUID name</param>
        /// <returns>True if the volume is an LVM volume </returns>
        bool IsLvmVolume(string windowsGuidName, LvmMetadata lvmMetadata = null);

        /// <summary>
        /// Gets the LVM logical volume information for given Windows GUID volume name
        /// </summary>
        /// <param name="windowsGuidName">volume GUID name</param>
        /// <returns>Logical volume information</returns>
        LogicalVolume GetLogicalVolumeForVolumeGuidName(string windowsGuidName, LvmMetadata lvmMetadata = null);

        /// <summary>
        /// Gets the physical device extents for a LVM volume
        /// </summary>
        /// <param name="windowsGuidName">Volume Windows GUID name</param>
        /// <param name="clusterSize">Cluster size in bytes</param>
        /// <param name="getMetadataExtents">If meteadata extents should be added to the list.</param>
        IList<LogicalToPhysicalMapping> GetLvmVolumePhysicalDiskExtents(
            string windowsGuidName,
            uint clusterSize,
            bool getMetadataExtents,
            int lvmDiskNumber = -1);
    }
}

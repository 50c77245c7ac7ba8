using System.Collections.Generic;
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Helper interface to get RAID metadata from RAID partitions
    /// </summary>
    public interface IRaidPartitionMetadataHelper
    {
        /// <summary>
        /// Gets Raid metadata.
        /// </summary>
        /// <param name="getCachedMetadata"> If true, returns cached metadata if available to return</param>
        /// <returns> Raid metadata </returns>
        RaidMetadata GetRaidMetadata(bool getCachedMetadata = true);

        /// <summary>
        /// Gets the disk extents of the Raid metadata areas for a disk.
        /// </summary>
        /// <param name="diskNumber">Disk number of interest</param>
        /// <returns> disk extents of RAID metadata areas for a disk</returns>
        IList<System.Tuple<ulong, ulong>> GetRaidMetadataAreaLocationForDisk(uint diskNumber);

        /// <summary>
        ///  Get a list of RAID dives on a disk
        /// </summary>
        /// <param name="diskNumber">Disk of interest </param>
        /// <returns>List of Raid devices</returns>
        IList<string> GetRaidDevicesForDisk(uint diskNumber);

        /// <summary>
        /// Is the windowsGuidName an raid volume
        /// </summary>
        /// <param name="windowsGuidName">Volume GUID name</param>
        /// <param name="raidMetadata">RAID metadata hierarchy</param>
        /// <returns>True if the volume is an raid volume</returns>
        bool IsRaidVolume(string windowsGuidName, RaidMetadata raidMetadata = null);

        /// <summary>
        /// Gets the RAID logical volume information for given Windows GUID volume name
        /// </summary>
        /// <param name="windowsGuidName">volume GUID name</param>
        /// <param name="raidMetadata">RAID metadata hierarchy</param>
        /// <returns>Logical volume information</returns>
        RaidLogicalVolume GetLogicalVolumeForVolumeGuidName(string windowsGuidName, RaidMetadata raidMetadata = null);

        /// <summary>
        /// Gets the physical device extents for a RAID volume
        /// </summary>
        /// <param name="windowsGuidName">Volume Windows GUID name</param>
        /// <param name="clusterSize">Cluster size in bytes</param>
        /// <param name="getMetadataExtents">If meteadata extents should be added to the list.</param>
        IList<LogicalToPhysicalMapping> GetRaidVolumePhysicalDiskExtents(
            string windowsGuidName,
            uint clusterSize,
            bool getMetadataExtents,
            int raidDiskNumber = -1);
    }
}

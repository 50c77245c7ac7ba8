namespace Replay.Common.Contracts.Storage
{
    using System.Collections.Generic;

    /// <summary>
    /// Finds and changes disks, partitions and volumes. Each change acts on the given object, so
    /// refresh cached objects afterwards to see the new state.
    /// </summary>
    public interface IMsftStorageObjectsProvider
    {
        /// <summary>
        /// Gets all disks.
        /// </summary>
        IEnumerable<IMsftDisk> GetAllDisks();

        /// <summary>
        /// Gets a disk by disk number.
        /// </summary>
        /// <param name="diskNumber">The disk number of interest.</param>
        /// <returns>The requested disk; or null, if the disk could not be found.</returns>
        IMsftDisk GetDiskByNumber(uint diskNumber);

        /// <summary>
        /// Gets a disk by a physical path.
        /// </summary>
        /// <param name="physicalPath">The specified physical path.</param>
        /// <returns>The requested disk; or null, if the disk could not be found.</returns>
        IMsftDisk GetDiskByPhysicalPath(string physicalPath);

        /// <summary>
        /// Gets all partitions.
        /// </summary>
        IEnumerable<IMsftPartition> GetAllPartitions();

        /// <summary>
        /// Gets online partitions (associated of certain access paths) on disk.
        /// </summary>
        /// <param name="disk">The specified disk.</param>
        /// <returns>Online partitions associated at least one certain access path.</returns>
        IEnumerable<IMsftPartition> GetOnlinePartitionsOnDisk(IMsftDisk disk);

        /// <summary>
        /// Gets volumes on partition.
        /// </summary>
        /// <param name="partition">The specified partition.</param>
        /// <returns>Volumes on partition.</returns>
        IEnumerable<IMsftVolume> GetVolumesOnPartition(IMsftPartition partition);

        /// <summary>
        /// Creates a partition on a disk.
        /// </summary>
        /// <param name="disk">The specified disk.</param>
        /// <param name="initialize">To initialize a new disk</param>
        /// <param name="partitionStyle">Partition style of a new partition.</param>
        /// <param name="size">The specified partition size.</param>
        /// <param name="useMaximumDiskSize">Specifies whether the maximum disk size of the specified partition is used or not.</param>
        /// <param name="makeActive">Specifies whether the partition will be marked as active.</param>
        IMsftPartition CreatePartition(IMsftDisk disk, bool initialize, PartitionStyle partitionStyle, ulong size, bool useMaximumDiskSize, bool makeActive);

        /// <summary>
        /// Brings an offline disk to online state.
        /// </summary>
        /// <param name="disk">The specified offline disk.</param>
        void BringDiskOnline(IMsftDisk disk);

        /// <summary>
        /// Makes the disk writable.
        /// </summary>
        /// <param name="disk">The specified disk.</param>
        void MakeDiskWritable(IMsftDisk disk);

        /// <summary>
        /// Refreshes a cached MSFT_DiskSummary object.
        /// </summary>
        /// <param name="disk">The specified disk.</param>
        void RefreshDisk(IMsftDisk disk);

        /// <summary>
        /// Makes a partition online.
        /// </summary>
        /// <param name="partition">The specified offline partition.</param>
        void BringPartitionOnline(IMsftPartition partition);

        /// <summary>
        /// Sets the access path of a partition.
        /// </summary>
        /// <remarks>
        /// This method might fail if the referenced disk is not online.
        /// </remarks>
        /// <param name="partition">The specified partition.</param>
        /// <param name="accessPath">The access path of the specified partition.</param>
        void AddPartitionAccessPath(IMsftPartition partition, string accessPath);

        /// <summary>
        /// Removes the access path of a partition.
        /// </summary>
        /// <remarks>
        /// This method might fail if the referenced disk is not online.
        /// </remarks>
        /// <param name="partition">The specified partition.</param>
        /// <param name="accessPath">The access path of the specified partition.</param>
        void RemovePartitionAccessPath(IMsftPartition partition, string accessPath);

        /// <summary>
        /// Adds an access path of a next available drive letter to a partition.
        /// </summary>
        /// <param name="partition">The specified partition.</param>
        /// <returns>The assigned drive letter.</returns>
        string AssignPartitionDriveLetter(IMsftPartition partition);

        /// <summary>
        /// Formats a volume.
        /// </summary>
        /// <param name="volume">The volume to format.</param>
        /// <param name="label">The new file system label of the volume to be formatted.</param>
        void FormatVolume(IMsftVolume volume, string label);

        /// <summary>
        /// Formats a volume.
        /// </summary>
        /// <param name="volume">The volume to format.</param>
        /// <param name="label">The new file system label of the volume to be formatted.</param>
        /// <param name="fileSystem">The file system of the volume to be formatted.</param>
        /// <remarks>Formatting NTFS volume is not supported, hence even if you specify NTFS as a value of <see cref="fileSystem"/>, format volume will utilize FAT32.</remarks>
        void FormatVolume(IMsftVolume volume, string label, string fileSystem);
        
        /// <summary>
        /// Disables the attempt to automatically assign drive letters (or corresponding NTFS mount points) to the partition.
        /// </summary>
        /// <param name="partition">The specified partition.</param>
        void DisablePartitionDefaultDriveLetter(IMsftPartition partition);

        /// <summary>
        /// Initializes a new disk.
        /// </summary>
        /// <param name="disk">The disk to be initialized.</param>
        /// <param name="partitionStyle">Partition style of a new disk.</param>
        void InitializeDisk(IMsftDisk disk, PartitionStyle partitionStyle);

        /// <summary>
        /// Creates a partition on a disk.
        /// </summary>
        /// <remarks>The only available <see cref="PartitionStyle"/> values is <see cref="PartitionStyle.MBR"/> and <see cref="PartitionStyle.GPT"/>.</remarks>
        /// <param name="disk">The specified disk.</param>
        /// <param name="size">The specified partition size.</param>
        IMsftPartition CreatePartition(IMsftDisk disk, ulong size);

        /// <summary>
        /// Gets all removable media mount points.
        /// </summary>
        /// <returns>All removable media mount points.</returns>
        IEnumerable<string> GetRemovableMediaMountPoints();
    }
}

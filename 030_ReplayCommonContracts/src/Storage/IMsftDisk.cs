namespace Replay.Common.Contracts.Storage
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Wrapper over an MSFT_Disk storage object.
    /// </summary>
    public interface IMsftDisk : IMsftObject
    {
        uint DiskNumber { get; }

        ulong Size { get; }

        DiskBusType BusType { get; }

        string DiskId { get; }

        bool IsOffline { get; }

        /// <summary>
        /// OfflineReason is a raw code from the storage layer, meaningful only when IsOffline is
        /// true.
        /// </summary>
        ushort OfflineReason { get; }

        bool IsReadOnly { get; }

        string FriendlyName { get; }

        string Model { get; }

        string UniqueId { get; }

        string Location { get; }

        string Guid { get; }

        /// <summary>
        /// Signature is the MBR disk id.
        /// </summary>
        uint Signature { get; }

        string SerialNumber { get; }

        uint ScsiBus { get; }

        uint ScsiTargetId { get; }

        /// <summary>
        /// GetFirstPartition gives the first partition on the disk.
        /// </summary>
        Collection<IMsftPartition> GetPartitions();

        IMsftPartition GetFirstPartition();

        /// <summary>
        /// Creates a partition on a disk.
        /// </summary>
        /// <param name="initialize">To initialize a new disk</param>
        /// <param name="partitionStyle">Partition style of a new partition.</param>
        /// <param name="size">The specified partition size.</param>
        /// <param name="useMaximumDiskSize">Specifies whether the maximum disk size of the specified partition is used or not.</param>
        /// <param name="makeActive">Specifies whether the partition will be marked as active.</param> 
        IMsftPartition CreatePartition(bool initialize, PartitionStyle partitionStyle, ulong size, bool useMaximumDiskSize, bool makeActive);

        /// <summary>
        /// Initializes a new disk.
        /// </summary>
        /// <param name="partitionStyle">Partition style of a new disk.</param>
        void Initialize(PartitionStyle partitionStyle);

        /// <summary>
        /// Creates a partition on a disk.
        /// </summary>
        /// <remarks>The only available <see cref="PartitionStyle"/> values is <see cref="PartitionStyle.MBR"/> and <see cref="PartitionStyle.GPT"/>.</remarks>
        /// <param name="size">The specified partition size.</param>
        IMsftPartition CreatePartition(ulong size);

        /// <summary>
        /// Brings an offline disk to online state.
        /// </summary>
        void BringOnline();

        /// <summary>
        /// Makes the disk writable.
        /// </summary>
        void MakeWritable();

        /// <summary>
        /// Refreshes a cached MSFT_DiskSummary object.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Gets a partition summary.
        /// </summary>
        MsftDiskSummary GetDiskSummary();
    }
}

using System.Collections.Generic;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Represent the basic information of volume
    /// </summary>
    public interface IVolumeInfo
    {
        string Name { get; }

        string DeviceName { get; }

        /// <summary>
        /// The serial number is a long, so serials that are wider than 32 bits can be held.
        /// </summary>
        long SerialNumber { get; }

        string PrimaryMountPoint { get; }

        IEnumerable<string> AccessPaths { get; }

        string Label { get; }

        /// <summary>
        /// Capacity and FreeSpace are in bytes, while the allocation-unit counts below are in units
        /// of AllocationUnitSize.
        /// </summary>
        ulong Capacity { get; }

        ulong FreeSpace { get; }

        ulong AllocationUnitSize { get; }

        /// <summary>
        /// The unit counts are uint, so volumes with more than uint.MaxValue units cannot be
        /// represented here.
        /// </summary>
        uint TotalAllocationUnits { get; }

        uint AvailableAllocationUnits { get; }

        bool IsBoot { get; }

        bool IsSystem { get; }

        bool IsSimple { get; }

        bool IsMount { get; }

        DriveType DriveType { get; }

        /// <summary>
        /// A volume that spans several disks lists each of their numbers here.
        /// </summary>
        ICollection<uint> DisksNumbers { get; }

        IVolumeDiskExtents DiskExtents { get; }

        bool HasBootIndicator { get; }

        /// <summary>
        /// Call this after partitions change so that the extent and offset translations use the
        /// current layout.
        /// </summary>
        void UpdatePartitionInfo(IEnumerable<PartitionInfo> partitions);

        /// <summary>
        /// Translate the volume logical offset ranges to physical 
        /// </summary>
        /// <returns>IVolumePhysicalOffsets</returns>
        IVolumePhysicalOffsets TranslateLogicalRangeToPhysical(VolumeLogicalOffset volumeLogicalOffset);

        /// <summary>
        /// Translate physical offsets for volume to logical offsets.
        /// </summary>
        /// <param name="physicalOffsetBytes"></param>
        /// <returns>logical offsets</returns>
        VolumeLogicalOffset GetVolumeLogicalOffsets(VolumePhysicalOffset physicalOffsetBytes);
    }
}

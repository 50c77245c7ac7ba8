/*
 * Read-only description of a volume: names, mount points and access paths, label, sizes, file
 * system and boot, system or read-only flags. It links the volume to the disks and disk extents it
 * spans and has to be set up with Initialize.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage.Win32Api;

namespace Replay.Common.Contracts.Storage
{
    public interface IVolumeMetadata
    {
        VolumeName Name { get; }

        string DeviceName { get; }

        long SerialNumber { get; }

        string PrimaryMountPoint { get; }

        IEnumerable<string> AccessPaths { get; }

        string Label { get; }

        string DisplayName { get; }

        ulong Capacity { get; }

        ulong FreeSpace { get; }

        ulong AllocationUnitSize { get; }

        ulong RawPartitionTotalSize { get; }

        FileSystemType FileSystem { get; }

        bool IsBoot { get; }

        bool IsSystem { get; }

        bool IsSimple { get; }

        bool IsReadOnly { get; }

        ICollection<IDiskMetadata> Disks { get; }

        IVolumeDiskExtents DiskExtents { get; }

        uint VolumeIndex { get; }

        bool IsNotSuitableForVss { get; }

        bool HasBootIndicator { get; }

        /// <summary>
        /// Same signature as ILogicalToPhysicalTranslator: a cluster offset and a cluster count go
        /// in, and physical mappings come out.
        /// </summary>
        ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(ulong clusterOffset, ulong clusterLength);

        void Initialize();
    }
}

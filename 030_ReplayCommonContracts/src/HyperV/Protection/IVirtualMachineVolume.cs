/*
 * Extends the virtual device view with volume details: the disk that holds the volume, its GUID
 * name and serial number, disk extents, file system and partition types, boot flag, index and
 * label. Every member added here is read-only, while IsSystem from the base stays settable.
 */
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.HyperV.Protection
{
    public interface IVirtualMachineVolume : IVirtualDevice
    {
        uint AllocationUnitSize { get; }

        IVirtualHardDisk Drive { get; }

        string VolumeGuidName { get; }

        long VolumeSerialNumber { get; }

        IVolumeDiskExtents DiskExtents { get; }

        FileSystemType FileSystemType { get; }

        PartitionType PartitionType { get; }

        bool IsBoot { get; }

        uint VolumeIndex { get; }

        string Label { get; }
    }
}

/*
 * Describes one dedupe file system held by a volume: its geometry, record counts, timestamps and
 * mount state. It also offers calls to mount, unmount, reformat, change the mount mode and collect
 * recovery point file ids.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Collections.Generic;

    public interface IDedupeFileSystem
    {
        IDedupeVolume Volume { get; }

        bool IsMounted { get; }
        string Label { get; }
        ushort FileSystemDeviceId { get; }
        ulong TotalSectors { get; }
        ulong TotalRecords { get; }
        ulong Size { get; }
        ulong AverageRecordSize { get; }
        ulong SectorSize { get; }
        DateTime Created { get; }
        DateTime Mounted { get; }
        DateTime Unmounted { get; }
        FileSystemMountMode MountMode { get; }

        void Reformat();
        void Unmount();
        void Mount();
        void SetMode(FileSystemMountMode mode);
        /// <summary>
        /// The method returns nothing, so the ids it finds come back through the list the caller
        /// supplies.
        /// </summary>
        void ScanForRpfsFileIds(LinkedList<ulong> rpfsFileIds);
    }
}

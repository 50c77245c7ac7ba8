/*
 * Driver operations on block devices. They cover attaching and detaching devices, snapshots with
 * changed-block bitmaps, changelog, data and metadata storage on a mount device, instant rollback,
 * and file extents. Devices are identified by path strings. Methods return values or nothing, in
 * contrast to IBsCtl, which reports a BlockSnapCodes status for most calls.
 */
using System.Collections.Generic;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Implementation.Drivers
{
    public interface IBlockSnap
    {
        /// <summary>
        /// The optional flags ask for changelog or data storage on mountDevicePath while attaching;
        /// with the defaults, only the device is attached.
        /// </summary>
        void AttachDevice(string devicePath, string mountDevicePath = "", bool createChangelogStorage = false,
            bool createDataStorage = false, bool vssSupported = true);

        void DetachDevice(string devicePath);

        bool IsDeviceAttached(string devicePath);

        List<BlockSnapDevice> GetAttachedDevices();

        /// <summary>
        /// Takes the same storage-creation flags as AttachDevice; isIncremental defaults to false.
        /// </summary>
        string RequestSnapshot(string devicePath, string mountDevicePath, bool createChangelogStorage = false,
            bool createDataStorage = false, bool isIncremental = false);

        void CancelSnapshot(string devicePath);

        void CompleteSnapshot(string devicePath);

        IBitmap GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart);

        string GetBlockSnapVersion();

        string GetBlockSnapVersionNumber();

        int GetBlockSnapApiVersion();

        bool IsDriverLoaded();

        void MapChangelogStorage(string mountDevicePath);

        void ResetChangelogStorage(string mountDevicePath);

        void MapDataStorage(string mountDevicePath);

        void MapMetadataStorage(string mountDevicePath);

        void UpdateMetadataStorage(string mountDevicePath);

        void StartInstantRollback(string sourceDevicePath, string targetDevicePath, IBitmap bitmap);

        /// <summary>
        /// Progress is reported through the out parameter as a count of restored bytes.
        /// </summary>
        void GetInstantRollbackStatus(string targetDevicePath, out ulong restoredBytes);

        IEnumerable<ClusterExtent> GetFileExtents(string devicePath, string filePath);
    }
}

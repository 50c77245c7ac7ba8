/*
 * Lower-level control calls on block snapshot devices. Most calls return a BlockSnapCodes status
 * and pass data back through ref or out parameters, so callers check the code before using those
 * values. The version queries and GetFileMap return their results directly.
 */
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Implementation.Drivers
{
    public interface IBsCtl
    {
        string GetBlockSnapVersion();

        int GetBlockSnapApiVersion();

        /// <summary>
        /// The list passed by ref receives the attached devices; its contents should only be
        /// trusted when Success is returned.
        /// </summary>
        BlockSnapCodes GetAttachedDevices(ref List<BlockSnapDevice> attachedDevices);

        BlockSnapCodes GetBlockSnapDevice(string devicePath, ref BlockSnapDevice device);

        BlockSnapCodes AttachDevice(string devicePath);

        BlockSnapCodes DetachDevice(string devicePath);

        /// <summary>
        /// The snapshot device path comes back through the out parameter alongside the status.
        /// </summary>
        BlockSnapCodes StartSnapshot(string devicePath, out string snapshotDevicePath, bool isIncremental = false);

        BlockSnapCodes CompleteSnapshot(string devicePath);

        BlockSnapCodes CancelSnapshot(string devicePath);

        /// <summary>
        /// The bitmap is passed by ref, so the call may supply or replace the caller's instance.
        /// </summary>
        BlockSnapCodes GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart,
            ref IBitmap bitmap);

        BlockSnapCodes CreateChangelogStorage(string mountDevicePath);

        BlockSnapCodes MapChangelogStorage(string mountDevicePath);

        BlockSnapCodes ResetChangelogStorage(string mountDevicePath);

        /// <summary>
        /// Data storage can be sized by an absolute ulong value or by a percentage given as a
        /// double; the Check methods below take the same two forms.
        /// </summary>
        BlockSnapCodes CreateDataStorageBySize(string mountDevicePath, ulong size);

        BlockSnapCodes CreateDataStorageByPercent(string mountDevicePath, double percent);

        BlockSnapCodes MapDataStorage(string mountDevicePath);

        BlockSnapCodes UnmapDataStorage(string mountDevicePath);

        BlockSnapCodes CheckDataStorageBySize(string mountDevicePath, ulong size);

        BlockSnapCodes CheckDataStorageByPercent(string mountDevicePath, double percent);

        BlockSnapCodes MapMetadataStorage(string mountDevicePath);

        BlockSnapCodes UpdateMetadataStorage(string mountDevicePath);

        BlockSnapCodes StartInstantRollback(string sourceDevicePath, string targetDevicePath, IBitmap bitmap);

        BlockSnapCodes GetInstantRollbackStatus(string targetDevicePath, out ulong restoredBytes);

        /// <summary>
        /// Unlike the calls above, this returns extents directly and has no status code.
        /// </summary>
        IEnumerable<ClusterExtent> GetFileMap(string devicePath, string filePath);
    }
}

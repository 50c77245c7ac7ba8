// Stand-in for the kernel snapshot module's command-line control (the module and its devices are hardware this machine lacks): no device is attached, and every request on a device finds none.
using System.Collections.Generic;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Implementation.Drivers
{
    public class BsCtlCmdLine : IBsCtl
    {
        public string GetBlockSnapVersion()
        {
            return string.Empty;
        }

        public int GetBlockSnapApiVersion()
        {
            return 0;
        }

        public BlockSnapCodes GetAttachedDevices(ref List<BlockSnapDevice> attachedDevices)
        {
            attachedDevices = new List<BlockSnapDevice>();
            return BlockSnapCodes.Success;
        }

        public BlockSnapCodes GetBlockSnapDevice(string devicePath, ref BlockSnapDevice device)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes AttachDevice(string devicePath)
        {
            return BlockSnapCodes.NoDevice;
        }

        public BlockSnapCodes DetachDevice(string devicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes StartSnapshot(string devicePath, out string snapshotDevicePath, bool isIncremental = false)
        {
            snapshotDevicePath = null;
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes CompleteSnapshot(string devicePath)
        {
            return BlockSnapCodes.NoSnapshot;
        }

        public BlockSnapCodes CancelSnapshot(string devicePath)
        {
            return BlockSnapCodes.NoSnapshot;
        }

        public BlockSnapCodes GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart, ref IBitmap bitmap)
        {
            return BlockSnapCodes.NoSnapshot;
        }

        public BlockSnapCodes CreateChangelogStorage(string mountDevicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes MapChangelogStorage(string mountDevicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes ResetChangelogStorage(string mountDevicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes CreateDataStorageBySize(string mountDevicePath, ulong size)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes CreateDataStorageByPercent(string mountDevicePath, double percent)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes MapDataStorage(string mountDevicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes UnmapDataStorage(string mountDevicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes CheckDataStorageBySize(string mountDevicePath, ulong size)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes CheckDataStorageByPercent(string mountDevicePath, double percent)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes MapMetadataStorage(string mountDevicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes UpdateMetadataStorage(string mountDevicePath)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes StartInstantRollback(string sourceDevicePath, string targetDevicePath, IBitmap bitmap)
        {
            return BlockSnapCodes.NoEntry;
        }

        public BlockSnapCodes GetInstantRollbackStatus(string targetDevicePath, out ulong restoredBytes)
        {
            restoredBytes = 0;
            return BlockSnapCodes.NoEntry;
        }

        public IEnumerable<ClusterExtent> GetFileMap(string devicePath, string filePath)
        {
            return new List<ClusterExtent>();
        }
    }
}

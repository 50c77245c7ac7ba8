/*
 * Contract for a disposable virtual machine that exposes its name, location, parameters, disk
 * names and snapshot state. Its operations take and clear snapshots; add, verify, delete and
 * reorder disks; open the disks through a disposable handle; remove the machine; and check
 * connectivity.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualMachine : IDisposable
    {
        string Name { get; }

        // Runtime data

        bool HasSnapshotDisk { get; }

        int SnapshotsCount { get; }

        IEnumerable<string> DiskNames { get; }

        IVirtualMachineLocation Location { get; }

        VirtualMachineParameters Parameters { get; }

        ConfigurationSetupStatus ConfigurationSetupStatus { get; }

        ushort SectorsPerHead { get; }

        ushort HeadsPerCylinder { get; }

        bool SupportsReconnection { get; }

        /// <summary>
        /// Returns three ushort values for a sector offset on the named disk; SectorsPerHead and
        /// HeadsPerCylinder expose the geometry that such a cylinder-head-sector value depends on.
        /// </summary>
        Tuple<ushort, ushort, ushort> TranslateSectorOffsetToChsTuple(ulong sectorOffset, string diskName);

        // Operations

        IVirtualMachineDisksHandle OpenDisks();

        void TakeSnapshot();

        void ClearSnapshot(CancellationToken cancellationToken);

        /// <summary>
        /// Capacity is given in sectors of bytesPerSector bytes, and busType falls back to
        /// StorageBusType.Unknown when omitted.
        /// </summary>
        void AddNewDisk(string name, ulong capacityInSectors, ulong bytesPerSector, Func<object, int, bool> progressCallback, object progressCallbackData, Metadata.Storage.StorageBusType busType = Metadata.Storage.StorageBusType.Unknown);

        bool VerifyDiskIntegrity(string diskName);

        void DeleteDisk(string name, CancellationToken cancellationToken);

        void ReorderDisks(DiskOrderingInfo orderingInfo);

        void Remove();

        void VerifyVirtualDisksExportInfo(IEnumerable<IVirtualDiskExportInfo> disksToExport);

        void VerifyConnect();
    }
}

/*
 * A virtual device that is a hard disk. It exposes its list of IVirtualHardDiskInfo states, disk
 * number, identifiers, bus type, partition style and geometry, plus flags for cloned and dynamic
 * disks.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.HyperV.Protection;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public interface IVirtualHardDisk : IVirtualDevice
    {
        IList<IVirtualHardDiskInfo> States { get; }

        uint DiskNumber { get; }

        Guid UniqueIdentifier { get; }

        Guid UniqueFileId { get; }

        /// <summary>
        /// Settable, unlike the other identifiers; IsDynamic is the only other settable member.
        /// </summary>
        Guid DiskSignature { get; set; }

        StorageBusType StorageBusType { get; }

        PartitionStyle PartitionStyle { get; }

        uint SectorSize { get; }

        uint SectorsPerTrack { get; }

        uint TracksPerCylinder { get; }

        bool IsCloned { get; }

        bool IsDynamic { get; set; }
    }
}

/*
 * Declares read-only properties describing one disk: its identity and number, capacity and sector
 * size, media and bus type, partition style, layout and geometry, and whether it is dynamic,
 * read-only or online.
 */
using System;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Represent the information of disk
    /// </summary>
    public interface IDiskInfo
    {
        Guid Id { get; }

        string Name { get; }

        uint Number { get; }

        uint Signature { get; }

        ulong Capacity { get; }

        ulong BytesPerSector { get; }

        MediaType MediaType { get; }

        PartitionStyle PartitionStyle { get; }

        DiskLayoutInfo DiskLayoutInfo { get; }

        DiskGeometryInfo DiskGeometryInfo { get; }

        bool IsDynamic { get; }

        bool IsReadOnly { get; }

        StorageBusType BusType { get; }

        bool IsOnline { get; }
    }
}

/*
 * Read-only description of a physical disk: name, number and id, capacity and sector geometry,
 * partition style, bus type and online or read-only state. It also gives a bitmap of metadata
 * sectors, the volumes it holds and the areas laid out on it.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Contracts.Storage
{
    public interface IDiskMetadata
    {
        string Name { get; }

        uint Number { get; }

        Guid Id { get; }

        ulong Capacity { get; }

        ulong BytesPerSector { get; }

        uint SectorsPerTrack { get; }

        uint Signature { get; }

        uint TracksPerCylinder { get; }

        PartitionStyle PartitionStyle { get; }

        bool IsDynamic { get; }

        bool IsReadOnly { get; }

        StorageBusType BusType { get; }

        bool IsOnline { get; }

        IBitmap MetadataSectors { get; }

        ICollection<IVolumeMetadata> GetVolumes();

        IEnumerable<IDiskArea> DiskAreas { get; }

    }
}

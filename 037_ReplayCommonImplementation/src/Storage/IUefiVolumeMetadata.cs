/*
 * Extends simple volume metadata with the partition's GUID identifier.
 */
using System;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    public interface IUefiVolumeMetadata : ISimpleVolumeMetadata
    {
        Guid PartitionId { get; }
    }
}

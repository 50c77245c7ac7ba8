/*
 * Extends volume metadata with the disk extent the volume occupies and its partition type.
 */
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    public interface ISimpleVolumeMetadata : IVolumeMetadata
    {
        IDiskExtent DiskExtent { get; }

        PartitionType PartitionType { get; }
    }
}

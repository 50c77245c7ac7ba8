/*
 * Extends volume information with the file system type, the partition type and a volume index.
 */
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage.LinuxApiWrapper
{
    public interface ILinuxApiVolume : IVolumeInfo
    {

        FileSystemType FileSystemType { get; }

        PartitionType PartitionType { get; }

        uint VolumeIndex { get; }
    }
}

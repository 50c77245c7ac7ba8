/*
 * A recovery volume on an MBR disk: the partition type is fixed to PartitionRecovery, as on GPT.
 * The file system is supplied by the caller at construction and returned unchanged, so its
 * accuracy depends on whoever built the instance.
 */
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    public class RecoveryVolumeMetadataMbr : RecoveryVolumeMetadataBase
    {
        /// <summary>
        /// Set in the constructor after the base constructor has finished; the base constructor
        /// reads only the name, not FileSystem, so that order causes no problem.
        /// </summary>
        private readonly FileSystemType _fileSystem;
        public RecoveryVolumeMetadataMbr(
            PartitionInfo partitionInfo,
            IDiskMetadata diskMetadata,
            string deviceName,
            IDiskExtent diskExtent,
            IWin32 win32,
            uint volumeIndex,
            FileSystemType fileSystem)
            : base(partitionInfo, diskMetadata, deviceName, diskExtent, win32, volumeIndex)
        {
            _fileSystem = fileSystem;
        }

        public override PartitionType PartitionType
        {
            get { return PartitionType.PartitionRecovery; }
        }

        public override FileSystemType FileSystem
        {
            get { return _fileSystem; }
        }
    }
}

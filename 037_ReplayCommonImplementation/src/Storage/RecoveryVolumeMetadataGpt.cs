/*
 * A recovery volume on a GPT disk: the partition type is always PartitionRecovery and the file
 * system is always reported as NTFS. Neither value depends on the PartitionInfo passed in, so no
 * file system detection happens here.
 */
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    public class RecoveryVolumeMetadataGpt : RecoveryVolumeMetadataBase
    {
        public RecoveryVolumeMetadataGpt(
            PartitionInfo partitionInfo,
            IDiskMetadata diskMetadata,
            string deviceName,
            IDiskExtent diskExtent,
            IWin32 win32,
            uint volumeIndex)
            : base(partitionInfo, diskMetadata, deviceName, diskExtent, win32, volumeIndex)
        {
        }

        public override PartitionType PartitionType
        {
            get { return PartitionType.PartitionRecovery; }
        }

        /// <summary>
        /// A fixed value, unlike the MBR variant, which takes its file system from the caller.
        /// </summary>
        public override FileSystemType FileSystem => FileSystemType.Ntfs;
    }
}

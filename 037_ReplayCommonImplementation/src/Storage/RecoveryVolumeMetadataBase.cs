/*
 * Shared base for recovery partition volumes that only fixes the display name. The MBR and GPT
 * subclasses supply the partition type and file system, and everything else comes from
 * SimpleVolumeMetadataBase, including the read of NTFS data at construction.
 */
using System.Globalization;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    public abstract class RecoveryVolumeMetadataBase : SimpleVolumeMetadataBase
    {
        private const string RecoveryPartitionNameFormat = "Recovery Partition {0} on disk {1}";

        protected RecoveryVolumeMetadataBase(
            PartitionInfo partitionInfo,
            IDiskMetadata diskMetadata,
            string deviceName,
            IDiskExtent diskExtent,
            IWin32 win32,
            uint volumeIndex)
            : base(partitionInfo, diskMetadata, deviceName, diskExtent, win32, volumeIndex)
        {
        }

        /// <summary>
        /// For VolumeIndex 2 on disk 0 this gives "Recovery Partition 2 on disk 0".
        /// </summary>
        protected override string PartitionHumanReadableName =>
            string.Format(CultureInfo.InvariantCulture, RecoveryPartitionNameFormat, VolumeIndex, DiskExtent.DiskNumber);
    }
}

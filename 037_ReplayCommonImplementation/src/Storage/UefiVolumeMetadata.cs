/*
 * Describes a volume on an EFI system partition of a GPT disk, with fixed answers: a FAT32 file
 * system, the PartitionEfiFat type, and unsuitable for VSS. It also exposes the GPT partition
 * GUID. The cast in PartitionId relies on the constructor accepting only PartitionInfoGpt.
 */
using System;
using System.Globalization;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    public class UefiVolumeMetadata : SimpleVolumeMetadataBase, IUefiVolumeMetadata
    {
        private const string EFISystemPartitionNameFormat = "EFI System Partition {0} on disk {1}";

        public UefiVolumeMetadata(PartitionInfoGpt partitionInfo, IDiskMetadata diskMetadata, string deviceName, IDiskExtent diskExtent, IWin32 win32, uint volumeIndex)
            : base(partitionInfo, diskMetadata, deviceName, diskExtent, win32, volumeIndex)
        {
        }

        public override FileSystemType FileSystem => FileSystemType.Fat32;

        public override PartitionType PartitionType => PartitionType.PartitionEfiFat;

        public override bool IsNotSuitableForVss => true;

        public Guid PartitionId => ((PartitionInfoGpt) PartitionInfo).PartitionId;

        /// <summary>
        /// For VolumeIndex 1 on disk 0 this gives "EFI System Partition 1 on disk 0".
        /// </summary>
        protected override string PartitionHumanReadableName => 
            string.Format(CultureInfo.InvariantCulture, EFISystemPartitionNameFormat, VolumeIndex, DiskExtent.DiskNumber);
    }
}

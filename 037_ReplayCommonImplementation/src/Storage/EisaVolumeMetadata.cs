/*
 * Describes a volume on an MBR partition, named as an EISA partition. The partition type is read
 * from the MBR entry, and the file system is derived from that type once and then cached. The
 * volume always reports that it is unsuitable for VSS and that it is not a system volume. The base
 * constructor reads the volume's NTFS data before this constructor body runs, so the lazy file
 * system value is only created after that read.
 */
using System;
using System.Globalization;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    public class EisaVolumeMetadata : SimpleVolumeMetadataBase
    {
        private const string EisaPartitionNameFormat = "EISA Partition {0} on disk {1}";
        /// <summary>
        /// Built on the first read of FileSystem through GetPartitionFileSystemType and reused
        /// afterwards, so the switch runs at most once per instance.
        /// </summary>
        private readonly Lazy<FileSystemType> _fileSystemType;

        public EisaVolumeMetadata(PartitionInfoMbr partitionInfo, IDiskMetadata diskMetadata, string deviceName, IDiskExtent diskExtent, IWin32 win32, uint volumeIndex)
            : base(partitionInfo, diskMetadata, deviceName, diskExtent, win32, volumeIndex)
        {
            _fileSystemType = new Lazy<FileSystemType>(GetPartitionFileSystemType);
        }

        /// <summary>
        /// The cast holds because the constructor only accepts PartitionInfoMbr, which the base
        /// stores as PartitionInfo.
        /// </summary>
        public override PartitionType PartitionType => ((PartitionInfoMbr)PartitionInfo).PartitionType;

        public override FileSystemType FileSystem => _fileSystemType.Value;

        public override bool IsNotSuitableForVss => true;

        /// <summary>
        /// For VolumeIndex 3 on disk 1 this gives "EISA Partition 3 on disk 1"; the invariant
        /// culture keeps the digits the same whatever the thread culture is.
        /// </summary>
        protected override string PartitionHumanReadableName => 
            string.Format(CultureInfo.InvariantCulture, EisaPartitionNameFormat, VolumeIndex, DiskExtent.DiskNumber);

        protected override bool IsSystemVolume()
        {
            return false;
        }

        private FileSystemType GetPartitionFileSystemType()
        {            
            // Any partition type outside the listed FAT16 and FAT32 codes, unknown ones included,
            // falls through to Raw.
            switch (PartitionType)
            {
                case Replay.Common.Contracts.Win32Api.NativeTypes.PartitionType.PartitionFat16:
                case Replay.Common.Contracts.Win32Api.NativeTypes.PartitionType.PartitionFat16BigDos:
                case Replay.Common.Contracts.Win32Api.NativeTypes.PartitionType.PartitionTorritixEisaFat16:
                    return FileSystemType.Fat16;
                case Replay.Common.Contracts.Win32Api.NativeTypes.PartitionType.PartitionFat32:
                case Replay.Common.Contracts.Win32Api.NativeTypes.PartitionType.PartitionTorritixEisaFat32:
                    return FileSystemType.Fat32;
                default:
                    return FileSystemType.Raw;
            }
        }
    }
}

using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Storage service of a Linux machine: its metadata comes from the hardware scan, and a volume
    /// is read through the device of its partition.
    /// </summary>
    public class StorageServiceLinux : StorageServiceBase
    {
        private readonly LinuxHardware _linuxHardware;
        private readonly ILvmPartitionMetadataHelper _lvmHelper;
        private readonly IRaidPartitionMetadataHelper _raidHelper;

        public StorageServiceLinux(IWin32 win32, LinuxHardware linuxHardware, ILvmPartitionMetadataHelper lvmHelper, IRaidPartitionMetadataHelper raidHelper)
            : base(win32, null)
        {
            _linuxHardware = linuxHardware;
            _lvmHelper = lvmHelper;
            _raidHelper = raidHelper;
        }

        /// <summary>
        /// The metadata is built with its own choice of volumes; a caller that asks for the volumes
        /// that cannot be snapshotted gets them through a second refresh.
        /// </summary>
        protected override IStorageMetadata CreateStorageMetadata(bool includeReplayVirtualDisks, bool includeNonSnapableVolumes, bool force, bool autoMount)
        {
            var metadata = new StorageMetadataLinux(this, Win32, _linuxHardware, _lvmHelper, _raidHelper, force, autoMount);
            if (includeNonSnapableVolumes)
            {
                metadata.Refresh(includeReplayVirtualDisks, true, force, autoMount);
            }

            return metadata;
        }

        public override IVolume OpenVolume(VolumeName name)
        {
            var partition = _linuxHardware.GetPartitionForVolumeName(name);
            return new VolumeLinux(partition, Win32.OpenFileForRead(name.GuidName, true), partition.UniqueId);
        }
    }
}

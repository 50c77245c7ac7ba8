using System;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Builds the storage service of a Linux machine.
    /// </summary>
    public class StorageServiceFactory : IStorageServiceFactory
    {
        private readonly IWin32 _win32;
        private readonly LinuxHardware _linuxHardware;
        private readonly ILvmPartitionMetadataHelper _lvmHelper;
        private readonly IRaidPartitionMetadataHelper _raidHelper;

        public StorageServiceFactory(IWin32 win32, LinuxHardware linuxHardware, ILvmPartitionMetadataHelper lvmHelper, IRaidPartitionMetadataHelper raidHelper)
        {
            _win32 = win32;
            _linuxHardware = linuxHardware;
            _lvmHelper = lvmHelper;
            _raidHelper = raidHelper;
        }

        /// <summary>
        /// Linux has no Windows API service metadata, so the flag changes nothing here.
        /// </summary>
        public IStorageService Create(bool enableWinApiServiceMetadata = true)
        {
            return new StorageServiceLinux(_win32, _linuxHardware, _lvmHelper, _raidHelper);
        }

        /// <summary>
        /// The Virtual Disk Service is a Windows service.
        /// </summary>
        public IStorageService ForceCreateVds()
        {
            throw new NotSupportedException();
        }
    }
}

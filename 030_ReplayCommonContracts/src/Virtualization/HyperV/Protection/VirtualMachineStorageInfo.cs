/*
 * Holds a virtual machine's volumes and raw disks as two read-only collections given at
 * construction. It can look up a device in either collection by name.
 */
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.HyperV.Protection;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public class VirtualMachineStorageInfo
    {
        private readonly IReadOnlyCollection<IVirtualMachineVolume> _volumes;
        private readonly IReadOnlyCollection<IVirtualHardDisk> _rawDisks;

        public VirtualMachineStorageInfo(IReadOnlyCollection<IVirtualMachineVolume> volumes, IReadOnlyCollection<IVirtualHardDisk> rawDisks)
        {
            _volumes = volumes;
            _rawDisks = rawDisks;
        }

        public IReadOnlyCollection<IVirtualMachineVolume> Volumes
        {
            get
            {
                return _volumes;
            }
        }

        public IReadOnlyCollection<IVirtualHardDisk> RawDisks
        {
            get
            {
                return _rawDisks;
            }
        }

        /// <summary>
        /// Volumes are searched first, matching either DeviceUniqueName or VolumeGuidName. Raw
        /// disks are searched by DeviceUniqueName only when no volume matches, so a volume wins a
        /// shared name. Returns null when nothing matches.
        /// </summary>
        public IVirtualDevice FindDeviceByName(string guidName)
        {
            // The cast gives both operands of ?? the common return type IVirtualDevice.
            return Volumes.FirstOrDefault(x => x.DeviceUniqueName == guidName || x.VolumeGuidName == guidName) ??
                (IVirtualDevice)RawDisks.FirstOrDefault(x => x.DeviceUniqueName == guidName);
        }
    }
}

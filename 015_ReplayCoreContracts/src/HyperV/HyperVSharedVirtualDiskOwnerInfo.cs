/*
 * Lists the volume names seen on a shared virtual disk for one virtual machine agent, with a flag
 * for whether that agent is protected. It has no data contract attributes.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.HyperV
{
    public class HyperVSharedVirtualDiskOwnerInfo
    {
        public HyperVSharedVirtualDiskOwnerInfo()
        {
            DeviceAsVolumes = new List<VolumeName>();
        }

        public Guid VirtualMachineAgentId { get; set; }

        /// <summary>
        /// Created empty and only assigned in the constructor, so callers fill it in place.
        /// </summary>
        public ICollection<VolumeName> DeviceAsVolumes { get; private set; }

        public bool IsProtected { get; set; }
    }
}

/*
 * Adapts a WMI resource allocation object to the virtual-hard-disk data interface by copying its
 * Connection array as the disk paths at construction. The bus type always reads Unknown and shared
 * VHDX always reads false, while the file name and VHD-set flag are plain settable values.
 */
using System.Collections.Generic;
using System.Management;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.HyperV.Protection.V2008
{
    public class ResourceAllocationSettingData : IVirtualHardDiskData
    {
        IEnumerable<string> _paths;
        
        public ResourceAllocationSettingData(ManagementObject managementObject)
        {
            _paths = (string[])managementObject["Connection"];
        }

        public IEnumerable<string> Paths
        {
            get { return _paths; }

            set { _paths = value; }
        }

        public StorageBusType StorageBusType
        {
            get { return StorageBusType.Unknown; }
        }

        public bool IsSharedVhdx
        {
            get { return false; }
        }

        public string FileName { get; set; }

        public bool IsVhdSet { get; set; }
    }
}

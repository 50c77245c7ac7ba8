/*
 * Adapts a WMI storage allocation object to the virtual-hard-disk data interface. Paths are copied
 * from HostResource at construction. The bus type is worked out on every read: the code opens the
 * object's parent, then that parent's parent, through their WMI paths, and matches the second
 * one's resource subtype against the emulated IDE and synthetic SCSI controller names. Shared-VHDX
 * support is also read from the live object each time.
 */
using Replay.Common.Contracts.Metadata.Storage;
using System.Collections.Generic;
using System.Management;

namespace Replay.Common.Contracts.HyperV.Protection.V2012
{
    public class StorageAllocationSettingData : IVirtualHardDiskData
    {
        const string IdeControllerSubType = "Microsoft:Hyper-V:Emulated IDE Controller";
        const string ScsiControllerSubType = "Microsoft:Hyper-V:Synthetic SCSI Controller";
        private ManagementBaseObject _managementObject;
        private IEnumerable<string> _paths;


        public StorageAllocationSettingData(ManagementObject managementObject)
        {
            _managementObject = managementObject;
            _paths = (string[])_managementObject["HostResource"];
        }

        public IEnumerable<string> Paths
        {
            get { return _paths; }

            set{ _paths = value; }
        }

        public StorageBusType StorageBusType
        {
            get
            {
                // Two hops are needed: the first Parent path names an intermediate object, and its
                // own Parent names the controller whose subtype decides the result. Each hop
                // builds a new ManagementObject from the path string and disposes it afterwards.
                using (var controller = new ManagementObject(_managementObject["Parent"].ToString()))
                {
                    using (var busController = new ManagementObject(controller["Parent"].ToString()))
                    {
                        // An emulated IDE controller maps to Ata and a synthetic SCSI controller
                        // maps to Sas; any other subtype gives Unknown.
                        if (busController["ResourceSubType"].ToString() == IdeControllerSubType)
                        {
                            return StorageBusType.Ata;
                        }
                        else if (busController["ResourceSubType"].ToString() == ScsiControllerSubType)
                        {
                            return StorageBusType.Sas;
                        }
                        else
                        {
                            return StorageBusType.Unknown;
                        }
                    }
                }
            }
        }

        public bool IsSharedVhdx
        {
            get
            {
                // When the WMI class has no such property, the lookup throws ManagementException
                // and the disk is treated as not shared.
                try { return (bool)_managementObject["PersistentReservationsSupported"]; }
                catch (ManagementException) { return false; }
            }
        }

        public string FileName { get; set; }

        public bool IsVhdSet { get; set; }
    }
}

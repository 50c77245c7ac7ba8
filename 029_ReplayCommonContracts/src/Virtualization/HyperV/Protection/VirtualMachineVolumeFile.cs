/*
 * One virtual disk file of a protected volume, holding its path and whether it is a shared virtual
 * disk.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    [DataContract(Name = "protectedFile", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualMachineVolumeFile
    {
        #region Properties

        [DataMember(Name = "virtualDiskPath")]
        public string VirtualDiskPath
        {
            get;
            set;
        }

        [DataMember(Name = "isSharedVirtualDisk")]
        public bool IsSharedVirtualDisk
        {
            get;
            set;
        }
        #endregion

        #region Other methods

        /// <summary>
        /// Computed from the path on each read and not serialized. For example, C:\VMs\disk.vhdx
        /// gives disk.vhdx, and a null path gives null.
        /// </summary>
        public string VirtualDiskName
        {
            get { return Path.GetFileName(VirtualDiskPath); }
        }

        #endregion
    }
}

/*
 * Represents a Hyper-V virtual disk or device as a Volume. It adds disk identity, the virtual disk
 * path and format, sharing, the hosts that may own it, and its files. There are three
 * constructors: an empty one, a copy from another HyperVDeviceAsVolume, and a promotion of a plain
 * Volume in which the Hyper-V fields keep their defaults. IsRemote is derived from the owner hosts
 * and the disk path.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    [DataContract(Name = "hyperVDeviceAsVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class HyperVDeviceAsVolume : Volume
    {
        #region Constructors

        /// <summary>
        /// Starts both collections empty so that IsRemote and the copy constructor can read them.
        /// Deserialization skips this constructor.
        /// </summary>
        public HyperVDeviceAsVolume()
        {
            this.PossibleOwnerHosts = new StringCollection();
            this.VolumeFiles = new VirtualMachineVolumeFilesCollection();
        }

        /// <summary>
        /// Copies the file list into a new collection of the same items. PossibleOwnerHosts is
        /// copied into a new collection of the same host names.
        /// </summary>
        public HyperVDeviceAsVolume(HyperVDeviceAsVolume rightHandSide)
            : base(rightHandSide)
        {
            this.DiskSignature = rightHandSide.DiskSignature;
            this.IsDisk = rightHandSide.IsDisk;
            this.IsShared = rightHandSide.IsShared;
            this.VirtualDiskId = rightHandSide.VirtualDiskId;
            this.VirtualDiskPath = rightHandSide.VirtualDiskPath;
            this.VirtualDiskFormat = rightHandSide.VirtualDiskFormat;
            this.PossibleOwnerHosts = new StringCollection();
            // A null source list gives an empty list here, not null.
            if (rightHandSide.PossibleOwnerHosts != null)
            {
                foreach (var host in rightHandSide.PossibleOwnerHosts)
                {
                    this.PossibleOwnerHosts.Add(host);
                }
            }
            // The source's VolumeFiles must not be null, because the collection constructor
            // enumerates it with foreach. The new collection holds the same file objects as the
            // source.
            this.VolumeFiles = new VirtualMachineVolumeFilesCollection(rightHandSide.VolumeFiles);
        }

        /// <summary>
        /// The base constructor takes what Volume carries. DiskSignature and VirtualDiskId stay
        /// Guid.Empty, the flags stay false, the path stays null and the format keeps its default
        /// value.
        /// </summary>
        public HyperVDeviceAsVolume(Volume rightHandSide)
            : base(rightHandSide)
        {
            this.PossibleOwnerHosts = new StringCollection();
            this.VolumeFiles = new VirtualMachineVolumeFilesCollection();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Orders 1 to 8 fix the sequence of these members in the serialized form, after the
        /// members of Volume.
        /// </summary>
        [DataMember(Name = "diskSignature", Order = 1)]
        public Guid DiskSignature
        {
            get;
            set;
        }

        [DataMember(Name = "isDisk", Order = 2)]
        public bool IsDisk
        {
            get;
            set;
        }

        [DataMember(Name = "isShared", Order = 3)]
        public bool IsShared
        {
            get;
            set;
        }

        [DataMember(Name = "virtualDiskId", Order = 4)]
        public Guid VirtualDiskId
        {
            get;
            set;
        }

        [DataMember(Name = "virtualDiskPath", Order = 5)]
        public string VirtualDiskPath
        {
            get;
            set;
        }

        [DataMember(Name = "virtualDiskFormat", Order = 6)]
        public VirtualHardDiskFormat VirtualDiskFormat
        {
            get;
            set;
        }

        [DataMember(Name = "possibleOwnerHosts", Order = 7)]
        public StringCollection PossibleOwnerHosts
        {
            get;
            set;
        }

        [DataMember(Name = "volumeFiles", Order = 8)]
        public VirtualMachineVolumeFilesCollection VolumeFiles
        {
            get;
            set;
        }

        #endregion

        #region Other methods

        /// <summary>
        /// True as soon as any possible owner host is listed. Otherwise the path is parsed as a
        /// Uri. A UNC path such as \\server\share\disk.vhdx gives true and a local C:\VMs\disk.vhdx
        /// gives false. A null, relative or unparsable path makes the constructor throw, and the
        /// catch turns that into false.
        /// </summary>
        public bool IsRemote
        {
            get
            {
                if (this.PossibleOwnerHosts != null && this.PossibleOwnerHosts.Any())
                {
                    return true;
                }

                try
                {
                    return new Uri(this.VirtualDiskPath).IsUnc;
                } 
                catch 
                {
                    return false;
                }
            }
        }

        #endregion
    }
}

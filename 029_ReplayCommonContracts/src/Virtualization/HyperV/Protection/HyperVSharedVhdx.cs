/*
 * Describes a shared virtual hard disk used by one or more virtual machines: its name, id, path,
 * owning virtual machines, protection flag, format and possible owner hosts.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    [DataContract(Name = "hyperVSharedVhdx", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class HyperVSharedVhdx
    {
        #region Constructors

        public HyperVSharedVhdx()
        {
            // Only PossibleOwnerHosts is created here. VirtualMachineIds stays null until set, and
            // deserialization skips this constructor.
            this.PossibleOwnerHosts = new StringCollection();
        }
        #endregion

        #region Properties

        /// shared vhdx file Name.
        [DataMember(Name = "name", Order = 1)]
        public string Name
        {
            get;
            set;
        }

        /// virtual disk Id.
        [DataMember(Name = "virtualDiskId", Order = 2)]
        public Guid VirtualDiskId
        {
            get;
            set;
        }

        /// virtual disk path.
        [DataMember(Name = "virtualDiskPath", Order = 3)]
        public string VirtualDiskPath
        {
            get;
            set;
        }

        /// Virtual machine Ids.
        [DataMember(Name = "virtualMachineIds", Order = 4)]
        public GuidCollection VirtualMachineIds
        {
            get;
            set;
        }

        [DataMember(Name = "isProtected", Order = 5)]
        public bool IsProtected
        {
            get;
            set;
        }

        [DataMember(Name = "virtualHardDiskFormat", Order = 6)]
        public VirtualHardDiskFormat VirtualHardDiskFormat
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
        #endregion

        #region Other methods
        /// <summary>
        /// Not a DataMember, so it is recomputed from VirtualHardDiskFormat on each read. Every
        /// format except VhdSet counts as supported.
        /// </summary>
        public bool IsSupported { get { return this.VirtualHardDiskFormat != VirtualHardDiskFormat.VhdSet; } }

        #endregion
    }
}

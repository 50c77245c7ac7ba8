using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Virtualization.HyperV.Protection.V2008;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    /// <summary>
    /// Class contains a storage info about Virtual Machine
    /// </summary>
    [DataContract(Namespace = MasterProtocol.Namespace, Name = "hyperVStorageMetadata")]
    public class HyperVVirtualMachineStorageMetadata
    {
        /// <summary>
        /// Constructor that initializes all collection properties
        /// </summary>
        public HyperVVirtualMachineStorageMetadata()
        {
            // Both collections start empty, so a freshly built instance can be enumerated without
            // null checks. Deserialization skips this constructor, so a received instance can
            // still carry nulls.
            Volumes = new VolumesCollection();
            Disks = new DiskCollection();
        }

        /// <summary>
        /// Gets or sets virtual machine volumes including virtual disk geometry (e.g.: C:\, D:\)
        /// and volume information.
        /// </summary>
        [DataMember(Name = "volumes", Order = 1)]
        public VolumesCollection Volumes { get; set; }

        /// <summary>
        /// Gets or sets information about given Virtual Machine disks.
        /// </summary>
        [DataMember(Name = "disks", Order = 2)]
        public DiskCollection Disks { get; set; }
    }
}

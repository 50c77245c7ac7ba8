using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.NightlyJobs;
using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents ESX virtual machine protection settings
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentEsxVirtualMachineProtectionSettings", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class AgentEsxVirtualMachineProtectionSettings : NightlySettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentEsxVirtualMachineProtectionSettings"/> class.
        /// </summary>
        public AgentEsxVirtualMachineProtectionSettings()
        {
            // Defaults to true, so a volume still transfers from a host without change block
            // tracking.
            AllowInvalidUsedCapacityTransfer = true;
            
            // Intentionally sets default value which differs from Core constants
            // to indicate nightly jobs of ESX virtual machine agent would be overwritten with the ESX server agent ones.
            IsNightlyJobEnabled = true;

            // Starts empty. Virtual disk capacities are not created here, so they stay null until
            // they are set.
            KnownVolumeNames = new VolumeNameCollection();

            // Quiesced snapshots are allowed unless a caller turns them off.
            AllowQuiescedSnapshots = true;
        }

        /// <summary>
        /// Gets or sets ESX virtual machine ID
        /// </summary>
        [DataMember(Name = "virtualMachineId")]
        public string VirtualMachineId { get; set; }

        /// <summary>
        /// Gets or sets virtual disk capacities.
        /// </summary>
        [DataMember(Name = "virtualDiskCapacities")]
        public VirtualDiskCapacitiesCollection VirtualDiskCapacities { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow snapshots deleting
        /// </summary>
        [DataMember(Name = "allowDeleteUserSnapshots")]
        public bool AllowDeleteUserSnapshots { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether transferring volumes from ESX/ESXi host, which doesn't support change block tracking supports is allowed.
        /// </summary>
        [DataMember(Name = "allowInvalidUsedCapacityTransfer")]
        public bool AllowInvalidUsedCapacityTransfer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this ESX virtual machine is auto-protected.
        /// </summary>
        [DataMember(Name = "isAutoProtected")]
        public bool IsAutoProtected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating disk volumes that we expect to find on this ESX virtual machine.
        /// </summary>
        [DataMember(Name = "knownVolumeNames")]
        public VolumeNameCollection KnownVolumeNames { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether quiesced snapshots are allowed.
        /// </summary>
        [DataMember(Name = "allowQuiescedSnapshots")]
        public bool AllowQuiescedSnapshots { get; set; }
    }
}

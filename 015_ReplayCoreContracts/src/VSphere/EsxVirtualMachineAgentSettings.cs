using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.VSphereApi;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents ESX virtual machine agent settings.
    /// </summary>
    [DataContract(Name = "esxVirtualMachineAgentSettings", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxVirtualMachineAgentSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EsxVirtualMachineAgentSettings" /> class.
        /// </summary>
        public EsxVirtualMachineAgentSettings()
        {
            // The default matches the protection settings for a virtual machine. Quiesced
            // snapshots default to false here, but to true in those protection settings.
            AllowInvalidUsedCapacityTransfer = true;
        }
        
        /// <summary>
        /// Gets or sets the agent ID.
        /// </summary>
        [DataMember(Name = "AgentId")]
        public Guid AgentId { get; set; }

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
        /// Gets or sets a value indicating whether quiesced snapshots are allowed.
        /// </summary>
        [DataMember(Name = "allowQuiescedSnapshots")]
        public bool AllowQuiescedSnapshots { get; set; }
    }
}

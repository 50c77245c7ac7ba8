using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a virtual machines protection summary.
    /// </summary>
    [DataContract(Name = "esxVirtualMachineProtectionSummary", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxVirtualMachineProtectionSummary
    {
        /// <summary>
        /// Gets or sets the virtual machine agent ID.
        /// </summary>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the virtual machine ID.
        /// </summary>
        [DataMember(Name = "virtualMachineId")]
        public string VirtualMachineId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether change-blocking tracking is enabled.
        /// </summary>
        [DataMember(Name = "changeTrackingEnabled")]
        public bool ChangeTrackingEnabled { get; set; }

        /// <summary>
        /// Gets or sets virtual machine agent settings.
        /// </summary>
        [DataMember(Name = "agentSettings")]
        public EsxVirtualMachineAgentSettings AgentSettings { get; set; }
    }
}

using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents data, necessary for ProtectEsxVirtualMachine job object
    /// </summary>
    [DataContract(Name = "protectEsxVirtualMachineJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class ProtectEsxVirtualMachineJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the add agent request object.
        /// </summary>
        [DataMember(Name = "virtualMachineAgentRequest")]
        public AddAgentRequest VirtualMachineAgentRequest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this ESX virtual machine is auto-protected.
        /// </summary>
        [DataMember(Name = "isAutoProtected")]
        public bool IsAutoProtected { get; set; }
        
        /// <summary>
        /// Gets or sets protection rules to include and exclude volumes from transfer and capture
        /// </summary>
        [DataMember(Name = "protectionRules")]
        public ProtectionRules ProtectionRules { get; set; }
    }
}

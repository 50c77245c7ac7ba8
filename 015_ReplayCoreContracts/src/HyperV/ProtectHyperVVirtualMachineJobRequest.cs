using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.HyperV
{
    /// <summary>
    /// A data-contract child job that asks for a Hyper-V virtual machine to be protected.
    /// </summary>
    [DataContract(Name = "protectHyperVVirtualMachineJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ProtectHyperVVirtualMachineJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Holds the add-agent request used for the virtual machine; it is null until assigned.
        /// </summary>
        [DataMember(Name = "virtualMachineAgentRequest")]
        public AddAgentRequest VirtualMachineAgentRequest { get; set; }

        [DataMember(Name = "serverId")]
        public Guid ServerId { get; set; }
        /// <summary>
        /// Defaults to false, and protectionRules stays null unless it is set.
        /// </summary>
        [DataMember(Name = "isAutoProtected")]
        public bool IsAutoProtected { get; set; }
        [DataMember(Name = "protectionRules")]
        public ProtectionRules ProtectionRules { get; set; }
    }
}

using System.Runtime.Serialization;

using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents request for validation of virtual machines
    /// </summary>
    [DataContract(Namespace = ManagementApi.Namespace, Name = "validateVirtualMachineRequest")]
    public class ValidateMachineRequest
    {
     

        /// <summary>
        /// Gets or sets Descriptor
        /// </summary>
		[DataMember(Name = "agentDescriptor")]
        public AgentDescriptor Descriptor { get; set;}
        
        /// <summary>
        /// Gets or sets flag IsNeedToInstallAgent
        /// </summary>
		[DataMember(Name = "isNeedToInstallAgent")]
        [System.Obsolete("No longer used. Kept for backward compatibility")]
        public bool IsNeedToInstallAgent { get; set;}

        /// <summary>
        /// Gets or sets request protection rules.
        /// </summary>
        [DataMember(Name = "protectionRules")]
        public ProtectionRules ProtectionRules { get; set; }

        /// <summary>
        /// Gets or sets parent agent descriptor.
        /// </summary>
        [DataMember(Name = "parentAgentDescriptor")] 
        public AgentDescriptor ParentAgentDescriptor { get; set; }
    }
}

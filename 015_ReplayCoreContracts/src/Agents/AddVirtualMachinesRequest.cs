using System.Runtime.Serialization;

using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Request for adding virtual machines to protection
    /// </summary>
    [DataContract(Namespace = ManagementApi.Namespace, Name = "addVirtualMachineAgentRequest")]
    public class AddVirtualMachinesRequest
    {
    	///<summary>
    	/// Creates an instance of AddVirtualMachinesRequest and all associated types with default field values.
	    ///</summary>
    	public AddVirtualMachinesRequest()
        {
            // Only callers that construct the request get this empty collection.
            // DataContractSerializer does not run constructors, so a deserialized request can
            // still hold null here if the member is absent.
            VirtualMachinesToProtect = new AddAgentRequestCollection();
        }
        /// <summary>
        /// Gets or sets the agent ids to add to core server management
        /// </summary>
        [DataMember(Name = "virtualMachinesToProtect")]
        public AddAgentRequestCollection VirtualMachinesToProtect { get; set; }

        /// <summary>
        /// Gets or sets protection rules of the core.
        /// Protection rules are used to protect VM without setting up agent first.
        /// </summary>
        [DataMember(Name = "protectionRules")]
        public ProtectionRules ProtectionRules { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the protection rules should be saved.
        /// </summary>
        [DataMember(Name = "saveProtectionRules")]
        public bool SaveProtectionRules { get; set; }
    }
}

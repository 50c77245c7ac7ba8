using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.NightlyJobs;
using Replay.Core.Contracts.Protection;
using Replay.Core.Contracts.Transfer.TransferSchedule;
using System;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a request for adding a new backup agent.
    /// </summary>
    [DataContract(Name = "addEsxServerRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class AddEsxServerRequest : AddAgentRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddEsxServerRequest"/> class.
        /// </summary>
        public AddEsxServerRequest()
        {
            // The getters have private setters, so these collections must exist before any caller
            // adds a virtual machine or an object.
            VirtualMachinesToProtect = new AddAgentRequestCollection();
            // The auto-protected objects are kept apart from the virtual machines listed for
            // explicit protection.
            AutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
            // Starts empty, so a new ESX server agent is added without removing any auto-protected
            // object.
            RemovedAutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
        }

        /// <summary>
        /// Gets the list of the virtual machines to protect.
        /// </summary>
        [DataMember(Name = "virtualMachinesToProtect")]
        public AddAgentRequestCollection VirtualMachinesToProtect { get; private set; }

        /// <summary>
        /// Gets the list of the auto-protected virtual machines.
        /// </summary>
        [DataMember(Name = "esxAutoProtectedObjects")]
        public EsxAutoProtectedObjectsCollection AutoProtectedObjects { get; private set; }

        /// <summary>
        /// Gets the list of the auto-protected objects, which are not protected by this ESX server agent anymore.
        /// They cannot be only physical virtual machines.
        /// Path DataMember can be empty - protection of root individual objects will override them.
        /// IgnoredVirtualMachines is used to mark descendant excluded from protection.
        /// </summary>
        [DataMember(Name = "removedAutoProtectedObjects")]
        public EsxAutoProtectedObjectsCollection RemovedAutoProtectedObjects { get; private set; }

        /// <summary>
        /// Gets or sets the value indicating whether merging of child auto-protected objects is enabled.
        /// </summary>
        [DataMember(Name = "isAutoProtectedObjectsMergeEnabled")]
        [Obsolete("There is no need to check this property. Merge is allowed in any state.")]
        public bool IsAutoProtectedObjectsMergeEnabled { get; set; }
        
        /// <summary>
        /// Gets or sets protection rules to include and exclude volumes from transfer and capture
        /// </summary>
        [DataMember(Name = "protectionRules")]
        public EsxProtectionRules ProtectionRules { get; set; }

        /// <summary>
        /// Gets or sets a value that defines if ProtectionRules should be applied
        /// </summary>
        [DataMember(Name = "saveProtectionRules")]
        public bool SaveProtectionRules { get; set; }
    }
}

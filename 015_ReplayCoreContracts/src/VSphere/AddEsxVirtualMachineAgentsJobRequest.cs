using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents data, necessary for AddEsxVirtualMachineAgentsJob job object
    /// </summary>
    [DataContract(Name = "addEsxVirtualMachineAgentsJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class AddEsxVirtualMachineAgentsJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddEsxVirtualMachineAgentsJobRequest"/> class.
        /// </summary>
        public AddEsxVirtualMachineAgentsJobRequest()
        {
            // Collections are created here so callers can add items straight away. The getters
            // have private setters, so only this constructor or the serializer assigns them.
            VirtualMachines = new AddAgentRequestCollection();
            // Each entry names an ESX server agent to fold into the master agent; an empty
            // collection means no merge is requested.
            EsxServerAgentsToMerge = new MergeEsxServerAgentDetailsCollection();

            // In addition to 'concurrent' ESX VM protect jobs, which are started regularly by other jobs
            // by placing new requests to individual protect ESX VM jobs, this is a special ESX server protect job counter
            // for parallel configuration/removal VM agent phase.
            ParallelProtectVirtualMachineJobsCount = 1;

            // Objects that become auto-protected after the merge. Kept apart from the removed set,
            // so an id can be listed in both.
            AddedAutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
            // Objects that stop being auto-protected after the merge. An empty collection leaves
            // the current auto-protection as it is.
            RemovedAutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
        }

        /// <summary>
        /// Gets virtual machines requests
        /// </summary>
        [DataMember(Name = "virtualMachines")]
        public AddAgentRequestCollection VirtualMachines { get; private set; }

        /// <summary>
        /// Gets the list of ESX server agents to merge with master agent
        /// </summary>
        [DataMember(Name = "esxServerAgentsToMerge")]
        public MergeEsxServerAgentDetailsCollection EsxServerAgentsToMerge { get; private set; }

        /// <summary>
        /// Gets or sets the value indicating whether this agent is auto-protected.
        /// </summary>
        [DataMember(Name = "isAutoProtected")]
        public bool IsAutoProtected { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether merging of protected objects is enabled.
        /// </summary>
        [DataMember(Name = "isAutoProtectedObjectsMergeEnabled")]
        [Obsolete("There is no need to check this property. Merge is allowed in any state.")]
        public bool IsAutoProtectedObjectsMergeEnabled { get; set; }

        /// <summary>
        /// Gets collection of auto-protected objects, which we want to add after merging master and agents we want to merge
        /// </summary>
        [DataMember(Name = "esxAutoProtectedObjects")]
        public EsxAutoProtectedObjectsCollection AddedAutoProtectedObjects { get; private set; }

        /// <summary>
        /// Gets collection of auto-protected objects, which we want to remove after merging master and agents we want to merge
        /// </summary>
        [DataMember(Name = "removedAutoProtectedObjects")]
        public EsxAutoProtectedObjectsCollection RemovedAutoProtectedObjects { get; private set; }

        /// <summary>
        /// Gets or sets the max concurrency limit for protect ESX virtual machine jobs.
        /// </summary>
        [DataMember(Name = "parallelProtectVirtualMachineJobsCount")]
        public int ParallelProtectVirtualMachineJobsCount { get; set; }
        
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

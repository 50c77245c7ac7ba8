using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents data, necessary for MergeEsxServerAgentJob job object
    /// </summary>
    [DataContract(Name = "mergeEsxServerAgentJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class MergeEsxServerAgentJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeEsxServerAgentJobRequest"/> class.
        /// </summary>
        public MergeEsxServerAgentJobRequest()
        {
            // Starts empty. The setters are private, so the job's contents are added to these
            // collections rather than assigned.
            VirtualMachineAgents = new AddAgentRequestCollection();
            // The auto-protected objects carried by this job are kept apart from the virtual
            // machine agent requests.
            AutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
        }

        /// <summary>
        /// Gets or sets ESX server agent ID
        /// </summary>
        [DataMember(Name = "esxServerAgentId")]
        public System.Guid EsxServerAgentId { get; set; }

        /// <summary>
        /// Gets collection of auto-protected objects.
        /// </summary>
        [DataMember(Name = "autoProtectedObjects")]
        public EsxAutoProtectedObjectsCollection AutoProtectedObjects { get; private set; }

        /// <summary>
        /// Gets collection of ESX virtual machine agent add requests.
        /// </summary>
        [DataMember(Name = "virtualMachineAgents")]
        public AddAgentRequestCollection VirtualMachineAgents { get; private set; }

        /// <summary>
        /// Gets or sets the value indicating whether merging of child auto-protected objects is enabled.
        /// </summary>
        [DataMember(Name = "isAutoProtectedObjectsMergeEnabled")]
        [Obsolete("There is no need to check this property. Merge is allowed in any state.")]
        public bool IsAutoProtectedObjectsMergeEnabled { get; set; }
    }
}

using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Detail information about ESX server agent we want to merge with master ESX server agent.
    /// </summary>
    [DataContract(Name = "mergeEsxServerAgentDetails", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class MergeEsxServerAgentDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeEsxServerAgentDetails"/> class.
        /// </summary>
        public MergeEsxServerAgentDetails()
        {
            // Starts empty, so a merge with no virtual machine agents still has a collection to
            // read.
            VirtualMachineAgents = new AddAgentRequestCollection();
            // Both collections are serialized with their contents. The setters are private, so
            // only this constructor or the serializer assigns them.
            AutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
        }
        
        /// <summary>
        /// Gets or sets ESX server agent ID
        /// </summary>
        [DataMember(Name = "esxServerAgentId")]
        public Guid EsxServerAgentId { get; set; }
        
        /// <summary>
        /// Gets the collection of auto-protected objects.
        /// </summary>
        [DataMember(Name = "autoProtectedObjects")]
        public EsxAutoProtectedObjectsCollection AutoProtectedObjects { get; private set; }

        /// <summary>
        /// Gets the collection of ESX virtual machine agent add requests.
        /// </summary>
        [DataMember(Name = "virtualMachineAgents")]
        public AddAgentRequestCollection VirtualMachineAgents { get; private set; }
    }
}

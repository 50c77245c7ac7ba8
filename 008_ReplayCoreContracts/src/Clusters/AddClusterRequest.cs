/*
 * Request to add a cluster as an agent, carrying one AddAgentRequest per cluster node to protect
 * in a collection that starts empty and is filled in place.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Clusters
{
    [DataContract(Name = "addClusterRequest", Namespace = GlobalConstants.Namespace)]
    public class AddClusterRequest : AddAgentRequest
    {
        [DataMember(Name = "clusterNodesToProtect")]
        public AddAgentRequestCollection ClusterNodesToProtect { get; private set; }

        public AddClusterRequest()
        {
            ClusterNodesToProtect = new AddAgentRequestCollection();
        }
    }
}

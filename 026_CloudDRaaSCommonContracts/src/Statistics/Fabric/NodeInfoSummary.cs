/*
 * Pairs one node with the applications deployed on it, forming the node level of the tree rooted
 * at ClusterSummary.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "NodeInfoSummary", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class NodeInfoSummary
    {
        [DataMember(EmitDefaultValue = false)]
        public NodeInfo Node { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<DeployedApplicationInfo> DeployedApplications { get; set; }
    }
}

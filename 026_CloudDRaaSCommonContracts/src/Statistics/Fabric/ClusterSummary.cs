/*
 * Root of the cluster snapshot: node summaries, each with deployed applications, and application
 * summaries, each with services and their replicas.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "ClusterSummary", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ClusterSummary
    {
        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<NodeInfoSummary> Nodes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<ApplicationInfoSummary> Applications { get; set; }
    }
}

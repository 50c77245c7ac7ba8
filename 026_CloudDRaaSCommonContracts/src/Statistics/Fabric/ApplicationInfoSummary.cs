/*
 * Pairs one application with the summaries of its services, forming the application level of the
 * tree rooted at ClusterSummary.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "ApplicationInfoSummary", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ApplicationInfoSummary
    {
        [DataMember(EmitDefaultValue = false)]
        public ApplicationInfo Application { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<ServiceInfoSummary> Services { get; set; }
    }
}

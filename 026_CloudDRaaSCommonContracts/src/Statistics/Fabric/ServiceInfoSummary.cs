/*
 * Pairs one service with its replicas, the level below ApplicationInfoSummary in the cluster
 * snapshot.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "ServiceInfoSummary", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ServiceInfoSummary
    {
        [DataMember(EmitDefaultValue = false)]
        public ServiceInfo Service { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<ReplicaInfo> Replicas { get; set; }
    }
}

/*
 * One replica seen from the service side: id, kind, health, address, the name of its node and an
 * optional role. It is the counterpart of DeployedServiceReplicaInfo, which sits under a node
 * instead of a service.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System.Runtime.Serialization;

    [DataContract(Name = "ReplicaInfo", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ReplicaInfo
    {
        [DataMember(EmitDefaultValue = false)]
        public long Id { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ServiceKind ServiceKind { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public HealthState HealthState { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ReplicaAddress { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string NodeName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public StatefulReplicaRole? ReplicaRole { get; set; }
    }
}

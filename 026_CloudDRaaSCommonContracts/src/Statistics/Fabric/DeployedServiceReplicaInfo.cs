/*
 * One replica deployed on a node: its id, service kind, address, service name and type name, and
 * an optional role.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "DeployedServiceReplicaInfo", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class DeployedServiceReplicaInfo
    {
        [DataMember(EmitDefaultValue = false)]
        public long Id { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ServiceKind ServiceKind { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Address { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Uri ServiceName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ServiceTypeName { get; set; }

        /// <summary>
        /// Nullable, so absence is distinct from the zero member: null is left out when serialized
        /// while any set value, zero included, is written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public StatefulReplicaRole? ReplicaRole { get; set; }
    }
}

/*
 * One application as deployed on a node, with its deployment status and the replicas placed there.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "DeployedApplicationInfo", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class DeployedApplicationInfo
    {
        [DataMember(EmitDefaultValue = false)]
        public Uri ApplicationName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ApplicationTypeName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DeploymentStatus DeployedApplicationStatus { get; set; }

        /// <summary>
        /// A null list is omitted when serialized and reads back as null, not as an empty sequence.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<DeployedServiceReplicaInfo> DeployedReplicas { get; set; }
    }
}

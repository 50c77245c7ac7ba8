/*
 * One service by Uri name, kind, type name, health and manifest version; values at their defaults,
 * such as a null Uri or a zero enum, are left out when serialized.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "ServiceInfo", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ServiceInfo
    {
        [DataMember(EmitDefaultValue = false)]
        public Uri ServiceName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ServiceKind ServiceKind { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ServiceTypeName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public HealthState HealthState { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ServiceManifestVersion { get; set; }
    }
}

/*
 * Snapshot of one application: its name as a Uri, type name and version, status and health. Any
 * member at its default, such as a null Uri or an enum value of zero, is left out when serialized.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "ApplicationInfo", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ApplicationInfo
    {
        [DataMember(EmitDefaultValue = false)]
        public Uri ApplicationName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ApplicationTypeName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ApplicationTypeVersion { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ApplicationStatus ApplicationStatus { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public HealthState HealthState { get; set; }
    }
}

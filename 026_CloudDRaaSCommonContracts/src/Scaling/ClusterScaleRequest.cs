/*
 * Request carrying a target capacity, a command id string and a flag; zero capacity, a null id and
 * a false flag are left out when serialized and read back as those same defaults.
 */
namespace Cloud.DRaaS.Common.Contracts.Scaling
{
    using System.Runtime.Serialization;

    [DataContract(Name = "ClusterScaleRequest", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ClusterScaleRequest
    {
        [DataMember(EmitDefaultValue = false)]
        public int TargetCapacity { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string CommandId { get; set; }
        
        [DataMember(EmitDefaultValue = false)]
        public bool IsDedupCacheScale { get; set; }
    }
}

/*
 * One cluster node by name, health state, IP address and node type; the address and type are plain
 * strings with no format check.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    using System.Runtime.Serialization;

    [DataContract(Name = "NodeInfo", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class NodeInfo
    {
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public HealthState HealthState { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string IpAddress { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string NodeType { get; set; }
    }
}

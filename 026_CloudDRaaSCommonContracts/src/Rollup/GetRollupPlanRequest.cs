/*
 * Request naming an agent and a core, a retention policy and a recovery point type; any member at
 * its default is omitted from serialized output. RetentionPolicy is written with its full
 * namespace to select the Replay rollup contract type.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Cloud.DRaaS.Common.Contracts.RecoveryPoints;

    [DataContract(Name = "GetRollupPlanRequest", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class GetRollupPlanRequest
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid AgentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid CoreId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Replay.Core.Contracts.Rollup.RetentionPolicy RetentionPolicy { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RecoveryPointType RecoveryPointsType { get; set; }
    }
}

/*
 * Request carrying agent and core Guids, a job id, a retry flag, a retention policy and a recovery
 * point type. Defaults are left out when serialized, so a false IsRetry or a null policy is absent
 * and reads back as false or null.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Cloud.DRaaS.Common.Contracts.RecoveryPoints;

    [DataContract(Name = "ForceRollupRequest", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class ForceRollupRequest
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid AgentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid CoreId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RollupJobId JobId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool IsRetry { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Replay.Core.Contracts.Rollup.RetentionPolicy RetentionPolicy { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RecoveryPointType RecoveryPointsType { get; set; }
    }
}

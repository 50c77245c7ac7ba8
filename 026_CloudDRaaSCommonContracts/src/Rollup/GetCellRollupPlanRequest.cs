/*
 * Request naming an agent and a core, a time window and a recovery point type.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Cloud.DRaaS.Common.Contracts.RecoveryPoints;

    [DataContract(Name = "GetCellRollupPlanRequest", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class GetCellRollupPlanRequest
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid AgentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid CoreId { get; set; }

        /// <summary>
        /// DateTime.MinValue is the default, so an unset StartTime or EndTime is omitted and reads
        /// back as that value.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime StartTime { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime EndTime { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RecoveryPointType RecoveryPointsType { get; set; }
    }
}

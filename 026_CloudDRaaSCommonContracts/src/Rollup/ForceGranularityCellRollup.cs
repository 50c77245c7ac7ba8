/*
 * Carries one granularity cell together with agent and core Guids, a job id, a retry flag and a
 * recovery point type, all as settable properties.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Cloud.DRaaS.Common.Contracts.RecoveryPoints;
    using Replay.Core.Contracts.RecoveryPoints;
    using Replay.Core.Contracts.Rollup;

    public class ForceGranularityCellRollup
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid AgentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid CoreId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RollupGranularityCell Cell { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RollupJobId JobId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool IsRetry { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RecoveryPointType RecoveryPointType { get; set; }
    }
}

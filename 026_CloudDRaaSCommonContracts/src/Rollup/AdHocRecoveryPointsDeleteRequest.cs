/*
 * Request message naming an agent, a core, a set of recovery point identifiers, their recovery
 * point type and a job id, plus a retry flag. Every member is left out of serialized output while
 * it holds its default, so an empty Guid, a null list or a false flag is simply absent and reads
 * back as that same default.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.Storage;
    using Cloud.DRaaS.Common.Contracts.RecoveryPoints;

    [DataContract(Name = "AdHocRecoveryPointsDeleteRequest", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class AdHocRecoveryPointsDeleteRequest
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid AgentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid CoreId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<RecoveryPointId> RecoveryPointIds { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RecoveryPointType RecoveryPointType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RollupJobId JobId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool IsRetry { get; set; }
    }
}

/*
 * Wraps a job Guid in its own type; an empty Guid is left out when serialized.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "RollupJobId", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class RollupJobId
    {
        [DataMember(EmitDefaultValue = false)]
        public Guid JobId { get; set; }
    }
}

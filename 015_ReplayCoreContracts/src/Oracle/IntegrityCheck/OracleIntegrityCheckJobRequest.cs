/*
 * Job request for an Oracle integrity check that adds only a recovery point id to what
 * BackgroundJobRequest carries.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [DataContract(Name = "oracleIntegrityCheckJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class OracleIntegrityCheckJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }
    }
}

/*
 * Job request to restore an Oracle database. It names the instance SID, the recovery point, the
 * RMAN backup target path and the recovery options to apply.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman.Restore
{
    [DataContract(Name = "oracleDatabaseRestoreJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class OracleDatabaseRestoreJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "instanceSid")]
        public string InstanceSid { get; set; }

        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        [DataMember(Name = "rmanBackupTargetPath")]
        public string RmanBackupTargetPath { get; set; }

        [DataMember(Name = "recoveryOptions")]
        public RecoveryOptions RecoveryOptions { get; set; }
    }
}

/*
 * Request contract for backing up one Oracle database instance on an agent: the agent id, the
 * instance SID, the RMAN backup type, the agent port and whether obsolete backups are deleted.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Oracle.Rman;

namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    [DataContract(Name = "oracleDatabaseBackupRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class OracleDatabaseBackupRequest
    {
        /// <summary>
        /// The agent id is held here as a string, not as the Guid that the job requests use.
        /// </summary>
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        // Database SID name on which based need to be done
        [DataMember(Name = "InstanceSid")]
        public string InstanceSid { get; set; }

        [DataMember(Name = "backupType")]
        public OracleRmanBackupType BackupType { get; set; }

        // port of agent
        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "deleteObsolete")]
        public bool DeleteObsolete { get; set; }
    }
}

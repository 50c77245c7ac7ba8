/*
 * Records one RMAN backup. It holds the instance SID, the pieces that make up the backup, its
 * type, archive log info, its index in an incremental chain, the chain's creation time and the id
 * of the previous backup.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Oracle;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "rmanBackupInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RmanBackupInfo
    {
        /// <summary>
        /// Sets an empty SID and creates an empty piece collection and archive log info, so a newly
        /// built object can be filled without null checks. Deserialization skips constructors, so
        /// these defaults do not reach received data.
        /// </summary>
        public RmanBackupInfo()
        {
            RmanBackupPieces = new RmanBackupPieceCollection();
            ArchiveLogsInfo = new ArchiveLogsInfo();
            InstanceSid = string.Empty;
        }

        [DataMember(Name = "instanceSid", Order = 1)]
        public string InstanceSid { get; set; }

        [DataMember(Name = "rmanBackupPieces", Order = 2)]
        public RmanBackupPieceCollection RmanBackupPieces { get; set; }

        [DataMember(Name = "backupType", Order = 3)]
        public OracleRmanBackupType BackupType { get; set; }

        [DataMember(Name = "archiveLogsInfo", Order = 4)]
        public ArchiveLogsInfo ArchiveLogsInfo { get; set; }

        /// <summary>
        /// The wire name is "incrementalIndex", while the property is called IncrementalNumber.
        /// </summary>
        [DataMember(Name = "incrementalIndex", Order = 5)]
        public int IncrementalNumber { get; set; }

        [DataMember(Name = "recoveryPointsChainCreationTime", Order = 6)]
        public DateTime RecoveryPointsChainCreationTime { get; set; }

        [DataMember(Name = "previousOracleRmanBackupId", Order = 7)]
        public string PreviousOracleRmanBackupId { get; set; }
    }
}

/*
 * RMAN arguments for recovering an Oracle database, made of recovery options and a backup tag.
 * RecoveryOptions picks the recovery type and carries a log sequence number, an SCN and an
 * optional time.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "recoverOracleDatabaseParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RecoverOracleDatabaseParameters : RmanArguments
    {
        [DataMember(Name = "recoveryOptions")]
        public RecoveryOptions RecoveryOptions { get; set; }

        [DataMember(Name = "backupTag")]
        public string BackupTag { get; set; }
    }

    [DataContract(Name = "recoveryOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RecoveryOptions
    {
        [DataMember(Name = "recoveryType")]
        public OracleDatabaseRecoveryType RecoveryType { get; set; }

        /// <summary>
        /// Unsigned, while ArchiveLogSequenceBounds holds sequence numbers as signed long, so
        /// moving a value between the two needs an explicit conversion.
        /// </summary>
        [DataMember(Name = "logSequenceNumber")]
        public ulong LogSequenceNumber { get; set; }

        [DataMember(Name = "scn")]
        public long Scn { get; set; }

        /// <summary>
        /// Nullable, so options without a target time can leave it null, and the serializer then
        /// writes a nil element.
        /// </summary>
        [DataMember(Name = "time")]
        public DateTime? Time { get; set; }
    }
}

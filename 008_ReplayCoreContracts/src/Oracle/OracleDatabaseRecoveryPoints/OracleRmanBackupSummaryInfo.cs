/*
 * Defines the summary contract for one Oracle RMAN backup inside a database recovery point. It
 * covers identity, instance, time, size, mount state, backup type, chain data, tag and archive-log
 * details. It also defines a plain collection of these summaries, which the recovery point summary
 * holds.
 */
namespace Replay.Core.Contracts.Oracle.OracleDatabaseRecoveryPoints
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Oracle;
    using Replay.Common.Contracts.Oracle.Rman;

    using BackupType = Replay.Common.Contracts.Oracle.Rman.OracleRmanBackupType;

    [DataContract(Name = "oracleRmanBackupSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleRmanBackupSummaryInfo
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "instanceSid")]
        public string InstanceSid { get; set; }

        [DataMember(Name = "timeStamp")]
        public DateTime DateTimestamp { get; set; }

        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        /// <summary>
        /// Unlike the other members, this wire name is capitalised as "DisplayName", and clients
        /// must use that exact case.
        /// </summary>
        [DataMember(Name = "DisplayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "isMounted")]
        public bool IsMounted { get; set; }

        [DataMember(Name = "usedCapacity")]
        public ulong UsedCapacity { get; set; }

        /// <summary>
        /// The type here is the OracleRmanBackupType enum, referred to through the BackupType alias
        /// declared in the usings.
        /// </summary>
        [DataMember(Name = "backupType")]
        public BackupType BackupType { get; set; }

        [DataMember(Name = "incrementalNumber")]
        public int IncrementalNumber { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "recoveryPointsChainId")]
        public string RecoveryPointsChainId { get; set; }

        [DataMember(Name = "recoveryPointsChainCreationTime")]
        public DateTime RecoveryPointsChainCreationTime { get; set; }

        [DataMember(Name = "tag")]
        public string Tag { get; set; }

        [DataMember(Name = "archiveLogsInfo")]
        public ArchiveLogsInfo ArchiveLogsInfo { get; set; }
    }

    /// <summary>
    /// The collection has no CollectionDataContract attribute, so the serializer uses its default
    /// collection contract for it.
    /// </summary>
    public class OracleRmanBackupSummaryInfoCollection : Collection<OracleRmanBackupSummaryInfo>
    {
    }
}

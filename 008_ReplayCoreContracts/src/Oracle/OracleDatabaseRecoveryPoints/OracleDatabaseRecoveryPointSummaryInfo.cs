namespace Replay.Core.Contracts.Oracle.OracleDatabaseRecoveryPoints
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Repositories;
    using Replay.Core.Contracts.RecoveryPoints;

    /// <summary>
    /// Members have no Order, so the serializer sorts them alphabetically by wire name, which is
    /// not the order they appear in here.
    /// </summary>
    [DataContract(Name = "oracleDatabaseRecoveryPointSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleDatabaseRecoveryPointSummaryInfo
    {
        /// <summary>
        /// The backup summary collection starts empty rather than null, so callers can add items to
        /// it at once.
        /// </summary>
        public OracleDatabaseRecoveryPointSummaryInfo()
        {
            this.OracleRmanBackupSummaries = new OracleRmanBackupSummaryInfoCollection();
        }

        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "agentHostName")]
        public string AgentHostName { get; set; }

        [DataMember(Name = "timeStamp")]
        public DateTime DateTimestamp { get; set; }

        /// <summary>
        /// The size is unsigned, so it can never be negative and 0 is the smallest value.
        /// </summary>
        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        [DataMember(Name = "isBase")]
        public bool IsBase { get; set; }

        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }

        [DataMember(Name = "oracleRmanBackupSummaries")]
        public OracleRmanBackupSummaryInfoCollection OracleRmanBackupSummaries { get; set; }
    }

    /// <summary>
    /// collection is here only for client to be able to have ObservableCollection as a member.
    /// We can't really use List because the serializer does not support the add which have a list param
    /// So when using observable collection, setting each item is a modification
    /// </summary>
    public class OracleDatabaseRecoveryPointSummaryInfoCollection : Collection<OracleDatabaseRecoveryPointSummaryInfo>
    {
        public OracleDatabaseRecoveryPointSummaryInfoCollection()
        {
        }

        /// <summary>
        /// The list is copied item by item in its own order, so later changes to the source do not
        /// show here. A null list throws when it is enumerated.
        /// </summary>
        public OracleDatabaseRecoveryPointSummaryInfoCollection(IEnumerable<OracleDatabaseRecoveryPointSummaryInfo> list)
            : this()
        {
            foreach (OracleDatabaseRecoveryPointSummaryInfo item in list)
            {
                this.Add(item);
            }
        }
    }
}

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata.Oracle.Enums;

    /// <summary>
    /// Contains the data integrity check result of an oracle backup.
    /// </summary>
    [DataContract(Name = "oracleDataIntegrityCheckResult", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleDataIntegrityCheckResult
    {
        /// <summary>
        /// Gets or sets the total number of Pages examined in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "totalPagesExamined")]
        public long TotalPagesExamined { get; set; }

        /// <summary>
        /// Gets or sets the total number of Data Blocks processed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "dataBlockProcessed")]
        public long DataBlockProcessed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Data Blocks failed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "dataBlockFailed")]
        public long DataBlockFailed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Index block processed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "indexBlockProcessed")]
        public long IndexBlockProcessed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Index block failed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "indexBlockFailed")]
        public long IndexBlockFailed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Lob block processed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "lobBlockProcessed")]
        public long LobBlockProcessed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Lob block failed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "lobBlockFailed")]
        public long LobBlockFailed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Seg block processed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "segBlockProcessed")]
        public long SegBlockProcessed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Seg block failed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "segBlockFailed")]
        public long SegBlockFailed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Other block processed in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "otherBlockProcessed")]
        public long OtherBlockProcessed { get; set; }

        /// <summary>
        /// Gets or sets the total number of Empty Blocks in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "emptyBlockCount")]
        public long EmptyBlockCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of Corrupt Blocks in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "markedCorruptBlockCount")]
        public long MarkedCorruptBlockCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of Influx Blocks in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "influxBlockCount")]
        public long InfluxBlockCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of Encrypted Blocks in the last Data Integrity Check
        /// </summary>
        [DataMember(Name = "encryptedBlockCount")]
        public long EncryptedBlockCount { get; set; }

        /// <summary>
        /// Gets or sets the raw output of the integrity check results.
        /// </summary>
        [DataMember(Name = "rawOutput")]
        public string RawOutput { get; set; }

        /// <summary>
        /// Gets or sets the file integrity state of the last successful integrity check for the file (if a performed integrity check exists).
        /// </summary>
        [DataMember(Name = "lastFileIntegrityState")]
        public FileIntegrityState LastFileIntegrityState { get; set; }
    }
}

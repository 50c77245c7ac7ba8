namespace Replay.Agent.Contracts.Oracle
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Oracle;

    /// <summary>
    /// Defines parameters for an oracle archive log truncation.
    /// </summary>
    [DataContract(Name = "agentOracleLogsTruncationParameters", Namespace = "http://vendor.example/management/api/2010/05")]
    public class AgentOracleLogsTruncationParameters
    {
        /// <summary>
        /// Gets or sets the metadata credentials.
        /// </summary>
        ///
        /// <value>
        /// The metadata credentials.
        /// </value>
        [DataMember(Name = "credentials")]
        public MetadataCredentials MetadataCredentials { get; set; }

        /// <summary>
        /// Gets or sets the last sequence numbers.
        /// </summary>
        ///
        /// <value>
        /// The last sequence numbers.
        /// </value>
        [DataMember(Name = "lastSequenceNumbers")]
        public LastSequenceNumberCollection LastSequenceNumbers { get; set; }

        /// <summary>
        /// Gets or sets the deletion policy.
        /// </summary>
        ///
        /// <value>
        /// The deletion policy.
        /// </value>
        [DataMember(Name = "deletionPolicy")]
        public OracleLogTruncationPolicy DeletionPolicy { get; set; }

        /// <summary>
        /// Gets or sets the deletion date.
        /// </summary>
        ///
        /// <value>
        /// The deletion date.
        /// </value>
        [DataMember(Name = "deletionDate")]
        public DateTime DeletionDate { get; set; }

        /// <summary>
        /// Gets or sets the number of files to be truncated.
        /// </summary>
        ///
        /// <value>
        /// The number of files.
        /// </value>
        [DataMember(Name = "numberFiles")]
        public int NumberArchiveFiles { get; set; }
    }
}

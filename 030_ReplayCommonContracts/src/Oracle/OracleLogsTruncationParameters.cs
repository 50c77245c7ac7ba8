/*
 * Log truncation settings made of a deletion policy, a retention policy and a file count,
 * serializable in the same two ways as the retention policy.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle
{
    [Serializable]
    [System.Runtime.Serialization.DataContract(Name = "oracleLogsTruncationParameters",
                                                Namespace = "http://backup.example/management/api/2010/05")]
    public class OracleLogsTruncationParameters
    {
        public OracleLogsTruncationParameters()
        {
            // Gives new instances a non-null retention policy. DataContractSerializer does not run
            // constructors when deserializing, so the value then comes only from the incoming
            // message.
            RetentionPolicy = new OracleLogsRetentionPolicy();
        }
        [DataMember(Name = "deletionPolicy")]
        public OracleLogTruncationPolicy DeletionPolicy { get; set; }

        [DataMember(Name = "retentionPolicy")]
        public OracleLogsRetentionPolicy RetentionPolicy { get; set; }

        [DataMember(Name = "numberFiles")]
        public int NumberArchiveFiles { get; set; }
    }
}

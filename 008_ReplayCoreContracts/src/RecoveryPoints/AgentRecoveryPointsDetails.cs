/*
 * Extends the agent recovery-point summary with the times of the last log truncation and the last
 * integrity checks for Exchange, SQL and Oracle. Each value is a plain, non-nullable DateTime, so
 * a check that was never recorded cannot be marked with null; it holds DateTime.MinValue unless
 * set.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    [DataContract(Name = "agentRecoveryPointsDetails", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentRecoveryPointsDetails : AgentRecoveryPointsInfo
    {
        #region Attributes

        [DataMember(Name = "lastExchangeLogTruncation")]
        public DateTime LastExchangeLogTruncation { get; set; }

        [DataMember(Name = "lastSqlLogTruncation")]
        public DateTime LastSqlLogTruncation { get; set; }

        [DataMember(Name = "lastExchangeMountabilityCheck")]
        public DateTime LastExchangeMountabilityCheck { get; set; }

        [DataMember(Name = "lastSqlAttachabilityCheck")]
        public DateTime LastSqlAttachabilityCheck { get; set; }

        [DataMember(Name = "lastExchangeChecksumCheck")]
        public DateTime LastExchangeChecksumCheck { get; set; }

        [DataMember(Name = "lastOracleLogTruncation")]
        public DateTime LastOracleLogTruncation { get; set; }

        [DataMember(Name = "lastOracleIntegrityCheck")]
        public DateTime LastOracleIntegrityCheck { get; set; }

        #endregion
    }
}

/*
 * Aggregate figures for a set of Oracle database recovery points: protected bytes, point count,
 * and the newest and oldest timestamps.
 */
using System;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    public class OracleDatabaseRecoveryPointsStatistics
    {
        public UInt64 ProtectedDataBytes { get; set; }
        public UInt32 RecoveryPointsCount { get; set; }
        public DateTime NewestTimestamp { get; set; }
        public DateTime OldestTimestamp { get; set; }
    }
}

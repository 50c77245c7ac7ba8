/*
 * Plain summary of a set of recovery points: protected bytes, database kinds present, point count
 * and newest and oldest timestamps.
 */
using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public class RecoveryPointsStatistics
	{
		public UInt64 ProtectedDataBytes { get; set; }

		public Boolean HasExchangeDatabases { get; set; }

		public Boolean HasOracleDatabases { get; set; }

		public UInt32 RecoveryPointsCount { get; set; }

		public DateTime NewestTimestamp { get; set; }

		public DateTime OldestTimestamp { get; set; }
	}
}

/*
 * Creates a database recovery point for an agent and repository at a given timestamp, from one
 * Rman backup.
 */
using System;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
	public interface IOracleDatabaseRecoveryPointsFactory
	{
		IOracleDatabaseRecoveryPoint Create(Guid agentId, Guid repositoryId, DateTime createTimestamp, Backup.IOracleRmanBackup oracleRmanBackup);
	}
}

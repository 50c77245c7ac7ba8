/*
 * Extends the recovery-point provider with write operations: adding recovery points and Rman
 * backups, removing everything for a repository, a lookup by id, and raising the added
 * notification. Add takes a notifyOnRecoveryPointAdded flag, and a separate
 * NotifyOnRecoveryPointAdded method also exists.
 */
using System;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints;
using Replay.Core.Contracts.Oracle.Rman.Backup;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
	public interface IOracleDatabaseRecoveryPointsStorage : IOracleDatabaseRecoveryPointsProvider
	{
		void Add(IOracleDatabaseRecoveryPoint recoveryPoint, bool notifyOnRecoveryPointAdded);
		void RemoveForRepository(Guid repositoryId);
        void AddOracleRmanBackup(Backup.IOracleRmanBackup oracleRmanBackup);
        IOracleDatabaseRecoveryPoint SafeGetRecoveryPoint(string id, bool withoutBlocking = false);
        void NotifyOnRecoveryPointAdded(IOracleDatabaseRecoveryPoint rp);
    }
}

using System.Collections.Generic;
using System;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints;
using Replay.Core.Contracts.Oracle.Rman.Backup;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    /// <summary>
    /// Read side of recovery point storage, with change notifications.
    /// </summary>
    public interface IOracleDatabaseRecoveryPointsProvider
    {
        /// <summary>
        /// Occurs when oracle database recovery point has been added to storage and fully loaded.
        /// This event is being raised only once when all measurements for this oracle database recovery point are done - "upgrade procedure" for example.
        /// </summary>
        event EventHandler<OracleDatabaseRecoveryPointEventArgs> OracleDatabaseRecoveryPointAdded;

        /// <summary>
        /// Occurs when Oracle database recovery point has been added to storage, meaning that it is not fully loaded 
        /// and has not completed all verifications, for example.
        /// This event may be raised multiple times for the same oracle database recovery point.
        /// It is advised to handle OracleDatabaseRecoveryPointAdded event instead of this one.
        /// </summary>
        event EventHandler<OracleDatabaseRecoveryPointEventArgs> OracleDatabaseRecoveryPointAddedToStorage;

        /// <summary>
        /// Occurs when oracle database recovery point has been removed from storage.
        /// </summary>
        event EventHandler<OracleDatabaseRecoveryPointEventArgs> OracleDatabaseRecoveryPointDeleted;
        /// <summary>
        /// Raised for each backup image removed from storage.
        /// </summary>
        event EventHandler<OracleRmanBackupEventArgs> OracleRmanBackupDeleted;

        IEnumerable<IOracleRmanBackup> OracleRmanBackups { get; }

        /// <summary>
        /// Agents whose recovery points have been loaded so far.
        /// </summary>
        IEnumerable<Guid> LoadedAgents { get; }

        /// <summary>
        /// withoutBlocking asks for a result without waiting on locks, so data may be incomplete
        /// while loading runs.
        /// </summary>
        IOracleDatabaseRecoveryPointsDictionary<IOracleDatabaseRecoveryPoint> QueryOracleDatabaseRecoveryPoints(Guid agentId, bool withoutBlocking = false);
        IOracleDatabaseRecoveryPointsDictionary<IOracleDatabaseRecoveryPoint> QueryOracleDatabaseRecoveryPoints(IRepository repository, bool withoutBlocking = false);

        IOracleDatabaseRecoveryPoint GetOracleDatabaseRecoveryPoint(string id, bool withoutBlocking = false);
        /// <summary>
        /// Finds the backup before currentScn for the given instance on the same agent and
        /// repository, to use as the base for an incremental.
        /// </summary>
        Backup.IOracleRmanBackup FindPreviousOracleRmanBackup(Guid agentId, Guid repositoryId, string instanceSid, long currentScn);
        /// <summary>
        /// Returns the full backup that an incremental depends on.
        /// </summary>
        Backup.IOracleRmanBackup FindBaseOracleRmanBackupForIncremental(Backup.IOracleRmanBackup incremental);
        bool AgentHasOracleDatabaseRecoveryPoints(Guid agentId);
        /// <summary>
        /// Returns every backup a restore of this one depends on, base included.
        /// </summary>
        IEnumerable<Backup.IOracleRmanBackup> ResolveFullChain(Backup.IOracleRmanBackup backup);
    }
}

using System;
using System.Collections.Generic;
using Replay.ServiceHost.Contracts.Services;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Common.Contracts;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Oracle.Rman.Backup;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    // This service provides concurrent access for oracle database recovery point operations.
    public interface IOracleDatabaseRecoveryPointsService : IService
    {
        /// <summary>
        /// Raised after all of an agent's recovery points have been deleted.
        /// </summary>
        event EventHandler<AgentOracleDatabaseRecoveryPointsDeletedEventArgs> AgentOracleDatabaseRecoveryPointsDeleted;

        IBackgroundJob DeleteOracleDatabaseRecoveryPoints(DeleteAllOracleDatabaseRecoveryPointsJobRequest request);

        /// <summary>
        /// Deletes across all repositories as a background job.
        /// </summary>
        IBackgroundJob DeleteAgentOracleDatabaseRecoveryPoints(Guid agentId);
        IBackgroundJob DeleteOracleDatabaseRecoveryPointsChain(DeleteOracleDatabaseRecoveryPointsChainJobRequest request);

        /// <summary>
        /// Locks oracle rman backup for delete 
        /// </summary>
        IOracleRmanBackupDeleter LockForDelete(IEnumerable<IOracleRmanBackup> oracleRmanBackupsToDelete);

        /// <summary>
        /// Locks all oracle database recovery points from agent/repo for delete 
        /// </summary>
        IOracleRmanBackupDeleter LockForDelete(Guid agentId, Guid repositoryId);

        /// <summary>
        /// Locks all agent oracle database recovery points for delete, regardless of repository.
        /// </summary>
        IOracleRmanBackupDeleter LockForDelete(Guid agentId);
    }
}

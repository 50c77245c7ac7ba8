using System;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;
using System.Collections.Concurrent;
using Replay.Core.Contracts.Oracle.Rman.Backup;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Core.Contracts.Oracle.OracleDatabaseRecoveryPoints;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    /// <summary>
    /// Represents a single full "Oracle database" backup of a specific Oracle Instance (a "backup session," so to speak)  - includes one or more
    /// subsequent Oracle Rman Backup(s) arr recovery points, pieces.
    /// </summary>
    public interface IOracleDatabaseRecoveryPoint
    {
        /// <summary>
        /// Deleted refers to the recovery point itself; the other two events report backups added
        /// to or removed from it.
        /// </summary>
        event Action<IOracleDatabaseRecoveryPoint> Deleted;
        event Action<IOracleRmanBackup> OracleRmanBackupAdded;
        event Action<IOracleRmanBackup> OracleRmanBackupDeleted;

        string Id { get; }
        Guid AgentId { get; }
        Guid RepositoryId { get; }
        DateTime UtcCreateTimestamp { get; }
        string DisplayName { get; }
        /// <summary>
        /// The backup that holds this recovery point's data.
        /// </summary>
        IOracleRmanBackup OracleRmanBackup { get; }
        OracleRmanBackupType BackupType { get; }
        ulong Size { get; }

        /// <summary>
        /// Attaches another backup image to this recovery point and raises OracleRmanBackupAdded.
        /// </summary>
        void AddOracleRmanBackupImage(IOracleRmanBackup oracleRmanBackupImage);
        OracleDatabaseRecoveryPointSummaryInfo GetSummaryInfo();
    }
}

/*
 * Describes a stored Rman backup image in a repository. Its identity is given by agent, instance
 * SID, tag and incremental number, and its place in a chain by PreviousOracleRmanBackupId, the
 * epoch numbers and the chain id. It also exposes size, storage flags, and the agent metadata and
 * volume snapshot it holds. Data is read through MountReadOnly and removed through Delete, and
 * listeners learn of deletion or of being marked uncommitted through the two events, each of which
 * passes the affected backup. The type is disposable, so holders must dispose it when done.
 */
using System;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Repositories;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;
using Replay.Core.Contracts.Oracle.OracleDatabaseRecoveryPoints;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Common.Contracts.Oracle.Rman;
using System.Threading;

namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    public interface IOracleRmanBackup : IDisposable
    {
        event Action<Backup.IOracleRmanBackup> Deleted;
        event Action<Backup.IOracleRmanBackup> MarkedUncommited;

        Guid AgentId { get; }
        string Id { get; }
        int IncrementalNumber { get; }
        string InstanceSid { get; }
        string ReallyUniqueId { get; }
        string Tag { get; }
        OracleRmanBackupType BackupType { get; }
        OracleRmanBackupHeader Header { get; }
        uint EpochNumber { get; }
        uint PreviousEpochNumber { get; }
        string DisplayName { get; }
        string HostName { get; }
        ulong Size { get; }
        bool IsCompressed { get; }
        bool IsDeduplicated { get; }
        bool IsDeleteRequested { get; }
        bool IsDeleted { get; }
        Guid RepositoryId { get; }
        /// <summary>
        /// RecoveryPointId and RepositoryInfo are the only settable members here, so both can be
        /// assigned after the backup object exists.
        /// </summary>
        string RecoveryPointId { get; set; }
        RepositorySummaryInfo RepositoryInfo { get; set; }
        string PreviousOracleRmanBackupId { get; }
        string RecoveryPointsChainId { get; }
        DateTime RecoveryPointsChainCreationTime { get; }
        DateTime UtcCreatedTimestamp { get; }
        AgentAssociation AgentAssociation { get; }
        AgentMetadata Metadata { get; }
        IImplementationDependentVolumeSnapshot VolumeSnapshot { get; }

        IOracleRmanBackupReadOnlyMount MountReadOnly(bool includePreviousWrites, MountFlags? mountFlags = null);

        OracleRmanBackupSummaryInfo GetSummaryInfo();

        void MarkUncommitted();

        void Delete(CancellationToken cancellationToken, bool ignoreExceptions = false);
    }
}

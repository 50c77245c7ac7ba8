/*
 * A repository backed by a backup, giving access to its buffer service, snapshot registry,
 * manifests, configuration, summary info and agent group info. Its VolumeSnapshotRegistry is an
 * IBackupSnapshotRegistry.
 */
using System.Collections.Generic;

using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.Buffers;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Agents.Groups;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.BackupStorage
{
    public interface IBackupRepository : IRepository
    {
        IBufferService BufferService { get; }

        IBackupSnapshotRegistry VolumeSnapshotRegistry { get; }

        IEnumerable<BackupManifest> BackupManifests { get; }

        BackupRepositoryConfiguration Configuration { get; }

        RepositorySummaryInfo RepositoryInfo { get; }

        AgentsGroupInfo AgentsGroupInfo { get; }
    }
}

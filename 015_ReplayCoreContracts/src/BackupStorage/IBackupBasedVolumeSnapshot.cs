/*
 * A volume snapshot held in a backup, identified by a string id and tied to an agent and a volume.
 * It carries the volume summary, the header and custom metadata.
 */
using System;

using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.BackupStorage
{
    public interface IBackupBasedVolumeSnapshot : IImplementationDependentVolumeSnapshot, ICustomMetadata
    {
        string Id { get; }

        Guid AgentId { get; }

        Guid VolumeId { get; }

        VolumeImageBackupSummary VolumeSummary { get; }

        VolumeImageHeader Header { get; }
    }
}

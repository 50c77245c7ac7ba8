/*
 * Indexes backup-based volume snapshots by agent. Lookups work by agent, volume and enochNumber or
 * by string id, and pipeline parameters are fetched by key id. The registry is disposable and
 * exposes a parameterless Load.
 */
using System;
using System.Collections.Generic;

using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.BackupStorage
{
    public interface IBackupSnapshotRegistry : IDisposable
    {
        IDictionary<Guid, IList<IBackupBasedVolumeSnapshot>> VolumeSnapshotsByAgents { get; }

        IBackupBasedVolumeSnapshot GetVolumeSnapshot(Guid agentId, Guid volumeId, ulong enochNumber);

        IBackupBasedVolumeSnapshot GetVolumeSnapshot(string id);

        IList<IBackupBasedVolumeSnapshot> GetVolumeSnapshots(Guid agentId, Guid volumeId);

        O3ERecordProcessingPipelineParameters GetPipelineParameters(string keyId);

        void Load();
    }
}

using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;
using Replay.Core.Contracts.BackupStorage;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Wraps a storage-level snapshot as an IVolumeImage within a repository for one agent. When
    /// header is null, the header is taken from the snapshot.
    /// </summary>
    public interface IVolumeImageFactory
    {
        /// <summary>
        /// Creates Volume image
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="agentAssociation"></param>
        /// <param name="volumeSnapshot"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        IVolumeImage Create(IRepository repository, AgentAssociation agentAssociation, IImplementationDependentVolumeSnapshot volumeSnapshot, VolumeImageHeaderLight header = null);

        /// <summary>
        /// Creates Volume image from backup snapshot
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="agentAssociation"></param>
        /// <param name="volumeSnapshot"></param>
        /// <returns></returns>
        IVolumeImage CreateFromBackup(IRepository repository, AgentAssociation agentAssociation, IBackupBasedVolumeSnapshot volumeSnapshot);
    }
}

using System.Threading;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Rebuilds a snapshot from restored backup data. Fill SnapshotBuilder first, since
    /// GetRestoredSnapshot is valid only after all data has been stored.
    /// </summary>
    public interface IVolumeImageRestoredBuilder
    {
        /// <summary>
        /// Returns backup volume image restore snapshot builder.
        /// </summary>
        IImplementationDependentVolumeSnapshotBuilder SnapshotBuilder { get; }

        /// <summary>
        /// Returns previous backup volume image restore snapshot builder.
        /// </summary>
        IImplementationDependentVolumeSnapshotBuilder PreviousSnapshotBuilder { get; }

        /// <summary>
        /// Call this after all data are stored to the SnapshotBuilder
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        IImplementationDependentVolumeSnapshot GetRestoredSnapshot(CancellationToken cancellationToken);
    }
}

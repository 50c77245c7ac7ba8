using Replay.Common.Contracts;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// This is the specific interface to build snapshots directly within the repository.
    /// Incoremental writes are performed into the staging area.
    /// When this builder is committed, the result is copied to the specific repository as a single blob.
    /// This version is specific for following cases:
    ///     - snapshotting
    ///     - AWS S3
    /// When repository is not available, goes offline or cannot be extended due to lack of space, snapshot is written locally.
    /// </summary>
    public interface IImplementationDependentVolumeSnapshotBuilderDirectToTarget : IImplementationDependentVolumeSnapshotBuilderBase
    {
        /// <summary>
        /// Performs a commit, then a transfer to the target location for this volume image.
        /// </summary>
        void PerformDirectToTargetTransfer(ProgressCallbackWithStage progress);
    }
}

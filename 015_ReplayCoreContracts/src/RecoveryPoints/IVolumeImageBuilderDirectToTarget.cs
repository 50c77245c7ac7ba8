using Replay.Common.Contracts;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// This is the specific interface to build recovery points directly within the repository.
    /// Incoremental writes are performed into the staging area.
    /// When this builder is committed, the result is copied to the specific repository as a single blob.
    /// This version is specific for following cases:
    /// - snapshotting
    /// - AWS S3
    /// When repository is not available, goes offline or cannot be extended due to lack of space, image is written locally.
    /// </summary>
    public interface IVolumeImageBuilderDirectToTarget : IVolumeImageBuilderBase
    {
        /// <summary>
        /// Performs a commit, then a transfer to the target location for this volume image.
        /// </summary>
        /// <param name="progress"></param>
        void PerformDirectToTargetTransfer(ProgressCallbackWithStage progress);
    }
}

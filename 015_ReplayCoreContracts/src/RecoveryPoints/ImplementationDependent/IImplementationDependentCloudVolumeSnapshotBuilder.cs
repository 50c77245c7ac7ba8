using Replay.Common.Contracts;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// ImplementationDependentCloudVolumeSnapshotBuilder
    /// </summary>
    public interface IImplementationDependentCloudVolumeSnapshotBuilder : IImplementationDependentVolumeSnapshotBuilderBase
    {
        /// <summary>
        /// Performs a transfer to the target location for this volume image.
        /// </summary>
        /// <param name="transferInfo">Holds cloud volume image transfer information</param>
        /// <param name="progress">ProgressCallback</param>
        void PerformCloudTransfer(CloudVolumeImageTransferInfo transferInfo, ProgressCallback progress);
    }
}

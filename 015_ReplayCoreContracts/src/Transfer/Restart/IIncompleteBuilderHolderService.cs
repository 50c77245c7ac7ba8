using System;

namespace Replay.Core.Contracts.Transfer.Restart
{
    using RecoveryPoints.ImplementationDependent;

    /// <summary>
    /// Provides holding incomplete volume snapshots builders.
    /// </summary>
    public interface IIncompleteBuilderHolderService : IDisposable
    {
        /// <summary>
        /// Add builder to collection.
        /// </summary>
        /// <param name="volumeSnapshotBuilder">Volume snapshot builder to add.</param>
        /// <param name="parameters">Saved snapshots builder parameters.</param>
        void AddBuilder(
            IImplementationDependentVolumeSnapshotBuilderBase volumeSnapshotBuilder,
            SavedSnapshotBuilderParameters parameters);

        /// <summary>
        /// Remove builder by specific id.
        /// </summary>
        /// <param name="tevoId">TEVO id.</param>
        /// <returns>Removed builder with saved snapshots builder parameters.</returns>
        Tuple<IImplementationDependentVolumeSnapshotBuilderBase, SavedSnapshotBuilderParameters> Remove(Guid tevoId);
    }
}

using Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.O3E.Phantom.Migration;

namespace Replay.Core.Contracts.O3E.Phantom.VolumeSnapshot
{
    /// <summary>
    /// The IO3EVolumeSnapshotBuilderFactory interface.
    /// </summary>
    public interface IO3EVolumeSnapshotBuilderFactory
    {
        /// <summary>
        /// Creates the base snapshot direct to target.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>An O3E volume builder for Direct To Target base snapshot.</returns>
        IO3EVolumeSnapshotBuilderDirectToTarget CreateBaseSnapshotDirectToTarget(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            VolumeImageBuilderParametersDirectToTarget builderParameters);

        /// <summary>
        /// Creates the incremental snapshot direct to target.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>An O3E volume builder for Direct To Target incremental snapshot.</returns>
        IO3EVolumeSnapshotBuilderDirectToTarget CreateIncrementalSnapshotDirectToTarget(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            VolumeImageBuilderParametersDirectToTarget builderParameters);

        /// <summary>
        /// Creates the base snapshot.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>An O3E volume builder for base snapshot.</returns>
        IO3EVolumeSnapshotBuilder CreateBaseSnapshot(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            IVolumeBuilderParameters builderParameters);

        /// <summary>
        /// Creates the incremental snapshot.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>An O3E volume builder for incremental snapshot.</returns>
        IO3EVolumeSnapshotBuilder CreateIncrementalSnapshot(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            IVolumeBuilderParameters builderParameters);

        /// <summary>
        /// Creates the snapshot raw.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>An empty snapshot into which raw data can be imported.</returns>
        IO3EVolumeSnapshotRawBuilder CreateSnapshotRaw(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            IVolumeBuilderParameters builderParameters);

        /// <summary>
        /// Creates the snapshot replication.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>An empty snapshot into which replicated raw data can be imported.</returns>
        IO3EVolumeSnapshotRawBuilder CreateSnapshotReplication(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            IVolumeBuilderParameters builderParameters);

        /// <summary>
        /// Creates the snapshot present on target host for direct replication.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="builderParameters">The builder parameters.</param>
        /// <returns>An empty snapshot into which replicated raw data can be imported.</returns>
        IO3EDirectVolumeSnapshotBuilder CreateSnapshotDirectReplication(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            IVolumeBuilderParameters builderParameters);

        /// <summary>
        /// Creates the snapshot migration.
        /// </summary>
        /// <param name="volumeSnapshotRegistry">The volume snapshot registry.</param>
        /// <param name="volumeImage">The volume image read from DVM which will be migrated.</param>
        /// <param name="isIncremental">Indicates whether this is incremental volume or base volume (e.g. cataloged base volume).</param>
        /// <param name="reassignedVolumeImageEpochNumber">EpochNumber to be overriden in migrated volume image (Recovery Point).</param>
        /// <param name="reassignedVolumeImageParentEpochNumber">ParentEpochNumber to be overriden in migrated volume image (Recovery Point).</param>
        /// <param name="reassignedVolumeImageRestoredEpochNumber">RestoredEpochNumber to be overriden in migrated volume image (Recovery Point).</param>
        /// <returns>An empty snapshot into which raw data can be imported.</returns>
        IO3EVolumeSnapshotRawBuilderMigration CreateSnapshotMigration(
            IO3EVolumeSnapshotRegistry volumeSnapshotRegistry,
            IVolumeImage volumeImage,
            bool isIncremental,
            uint reassignedVolumeImageEpochNumber,
            uint reassignedVolumeImageParentEpochNumber,
            uint reassignedVolumeImageRestoredEpochNumber);
    }
}

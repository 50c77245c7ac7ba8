using System;
using System.Threading;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// Service user should usually choose the more specific IImplementationDependentVolumeSnapshotBuilder or
    /// IImplementationDependentVolumeSnapshotRawBuilder. These interface provide APIs to fullfil their sepctific needs.
    /// </summary>
    public interface IImplementationDependentVolumeSnapshotBuilderBase : ICustomMetadata, IDisposable
    {
        /// <summary>
        /// Gets the number of snapshot being build.
        /// </summary>
        ulong SnapshotNumber { get; }

        /// <summary>
        /// Commits writing, returns committed snapshot.
        /// </summary>
        IImplementationDependentVolumeSnapshot Commit(CancellationToken cancellationToken);

        /// <summary>
        /// Persists the data written so far and returns the snapshot. Unlike Commit, it does not
        /// finish the builder.
        /// </summary>
        IImplementationDependentVolumeSnapshot Flush(CancellationToken cancellationToken);
    }
}

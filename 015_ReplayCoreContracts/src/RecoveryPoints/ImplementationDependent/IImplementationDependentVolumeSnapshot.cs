using System;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Core.Contracts.Oracle.Rman;
using Replay.Core.Contracts.Oracle.Rman.Backup;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;
using Replay.Core.Contracts.Repositories;

using MountFlags = Replay.Common.Contracts.VirtualDiskDriver.MountFlags;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// ImplementationDependentVolumeSnapshot
    /// </summary>
    public interface IImplementationDependentVolumeSnapshot : ICustomMetadata
    {
        /// <summary>
        /// Number
        /// </summary>
        ulong Number { get; }

        /// <summary>
        /// RepositoryId
        /// </summary>
        Guid RepositoryId { get; }

        /// <summary>
        /// IndividualSize
        /// </summary>
        ulong IndividualSize { get; }

        /// <summary>
        /// IndividualSizePlusIndividualWritableSize
        /// </summary>
        ulong IndividualSizePlusIndividualWritableSize { get; }

        /// <summary>
        /// Capacity
        /// </summary>
        ulong Capacity { get; }

        /// <summary>
        /// Is compressed
        /// </summary>
        bool IsCompressed { get; }

        /// <summary>
        /// Is deduplicated
        /// </summary>
        bool IsDeduplicated { get; }

        /// <summary>
        /// Encryption key id
        /// </summary>
        string EncryptionKeyId { get; }

        /// <summary>
        /// Specifies the UTC timestamp of the snapshot. Snapshot objects are by default rolled out
        /// based on their creation time. To apply a different logic its necessary to change date.
        /// </summary>
        DateTime UtcModifiedTimestamp { get; }

        /// <summary>
        /// Storage type
        /// </summary>
        Replay.Common.Contracts.Repositories.RepositoryType StorageType { get; }

        /// <summary>
        /// Status
        /// </summary>
        ImplementationDependentVolumeSnapshotStatus Status { get; }

        /// <summary>
        /// Returns children implementation dependent snapshot objects.
        /// </summary>
        IEnumerable<IImplementationDependentVolumeSnapshot> ChildSnapshots { get; }

        /// <summary>
        /// Returns simulated parent implementation dependent snapshot objects (only backup snaphot holds referitng back pointer).
        /// </summary>
        IImplementationDependentVolumeSnapshot ParentSnapshot { get; }

        /// <summary>
        /// Gets the parent number
        /// </summary>
        ulong ParentNumber { get; }

        /// <summary>
        /// Returns true if the writable part of this snapshot has any content.
        /// </summary>
        bool HasWritable { get; }

        /// <summary>
        /// Reads volume image header.
        /// </summary>
        VolumeImageHeader ReadHeader();

        /// <summary>
        /// Reads oracle backup volume image header.
        /// </summary>
        OracleRmanBackupHeader ReadOracleRmanBackupHeader();

        /// <summary>
        /// Writes volume image header.
        /// </summary>
        void WriteHeader(VolumeImageHeader header);

        /// <summary>
        /// Writes oracle backup volume image header.
        /// </summary>
        void WriteOracleRmanBackupHeader(OracleRmanBackupHeader oracleRmanBackupHeader);

        /// <summary>
        /// Creates an incremental snapshot builder.
        /// </summary>
        IImplementationDependentVolumeSnapshotBuilder CreateIncremental(VolumeSnapshotBuilderParameters parameters);

        /// <summary>
        /// Creates an incremental direct to target snapshot builder.
        /// </summary>
        IImplementationDependentVolumeSnapshotBuilderDirectToTarget CreateIncrementalDirectToTarget(VolumeImageBuilderParametersDirectToTarget parameters);

        /// <summary>
        /// Mounts snapshot for read only raw device.
        /// </summary>
        IImplementationDependentReadOnlyRawMount MountReadOnlyRaw();

        /// <summary>
        /// Mounts snapshot for full read only raw device.
        /// </summary>
        IImplementationDependentReadOnlyFullRawMount MountReadOnlyFullRaw();

        /// <summary>
        /// Mounts snapshot for reading only.
        /// </summary>
        /// <param name="includePreviousWrites">
        /// Specifies whether to include writes from parent snapshot.
        /// </param>
        /// <param name="mountFlags">MountFlags</param>
        IImplementationDependentReadOnlyMount MountReadOnly(bool includePreviousWrites, MountFlags? mountFlags = null);

        /// <summary>
        /// Mounts snapshot for reading and writing.
        /// </summary>
        /// <remarks>
        /// During mounting for writing it may be impossible to include previous writes effectively.
        /// It depends on implementation.
        /// </remarks>
        /// <param name="mountFlags">MountFlags</param>
        IImplementationDependentWritableMount MountWritable(MountFlags? mountFlags = null);

        /// <summary>
        /// Extract a bitmap of changed blocks.
        /// </summary>
        IBitmap GetChangedBlocksSince(IImplementationDependentVolumeSnapshot olderSnapshot, bool includePreviousWrites);

        /// <summary>
        /// Deletes this snapshot.
        /// </summary>
        void Delete(CancellationToken cancellationToken, bool ignoreExceptions = false);

        /// <summary>
        /// Sets the parent for the implementation dependent volume snapshot
        /// </summary>
        /// <param name="parent">Implementation dependent volume snapshot to use as parent</param>
        /// <param name="allowChangeSpecification">If false, <see cref="InvalidOperationException"/> will be thrown if provided configuration is different from the one used to create snapshot.</param>
        void SetParent(IImplementationDependentVolumeSnapshot parent, bool allowChangeSpecification = true);

        /// <summary>
        /// Adds a child
        /// </summary>
        /// <param name="child">Implementation dependent volume snapshot to use as child</param>
        void AddChildSnapshot(IImplementationDependentVolumeSnapshot child);

        /// <summary>
        /// Removes a child
        /// </summary>
        /// <param name="child"></param>
        void DeleteChildSnapshot(IImplementationDependentVolumeSnapshot child);

        /// <summary>
        /// Marks holistic
        /// </summary>
        void MarkHolistic();

        /// <summary>
        /// Marks commited
        /// </summary>
        void MarkCommitted();

        /// <summary>
        /// Marks uncommitted
        /// </summary>
        void MarkUncommitted();

        /// <summary>
        /// Open or create the writable part
        /// </summary>
        /// <param name="volumeImageHeader"></param>
        void TryInitializeWritable(VolumeImageHeaderLight volumeImageHeader);

        /// <summary>
        /// Open or create the writable part
        /// </summary>
        /// <param name="oracleRmanBackupHeader"></param>
        void TryInitializeWritable(OracleRmanBackupHeader oracleRmanBackupHeader);

        /// <summary>
        /// Performs atomic update
        /// </summary>
        /// <param name="volumeImageHeader"></param>
        void UpdateWritable(VolumeImageHeader volumeImageHeader);

        /// <summary>
        /// Gets the metadata keys
        /// </summary>
        /// <returns></returns>
        IEnumerable<string> ReadCustomMetadataKeys();

        /// <summary>
        /// Create volume image header holder
        /// </summary>
        /// <returns></returns>
        IVolumeImageHeaderHolder CreateVolumeImageHeaderHolder();

        /// <summary>
        /// Create rman backup header holder
        /// </summary>
        /// <returns></returns>
        IOracleRmanBackupHeaderHolder CreateRmanBackupHeaderHolder();

        /// <summary>
        /// Upfdates the indexfile (O3E only)
        /// </summary>
        /// <param name="newIndexFile"></param>
        void UpdateIndexFile(ulong newIndexFile);
    }
}

/*
 * Extends the public device and file-opener contracts with what the implementation needs
 * internally: the owning storage group, a locking policy, a diagnostics message processor, file
 * and snapshot opening, change sets between snapshots, snapshot linkage, directory operations,
 * replication and merge between opened files, and control over the underlying native device.
 * IO3EFileSystemItem gives file-system objects a way to reach the IO3EDeviceInternal they belong
 * to.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
using Replay.Common.O3E.Phantom.Contracts.DvmCompatibility;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Contracts.Internal;
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.O3E.Phantom.Implementation.Internal.DvmCompatibility;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    /// <summary>
    /// IDisposable is part of the contract, so every implementation must provide Dispose and can be
    /// scoped with a using block.
    /// </summary>
    public interface IO3EDeviceInternal : IO3EDevice, IO3EFileOpener, IDisposable
    {
        /// <summary>
        /// Typed as the internal storage group contract rather than the public IO3EStorageGroup
        /// that the storage factories return.
        /// </summary>
        IO3EStorageGroupInternal ParentStorageGroup { get; }
        ILockingPolicy LockingPolicy { get; }
        IO3EDiagnosticsMessageProcessor DiagnosticsMessageProcessor { get; }
        bool UnderlyingDeviceAvailable { get; }

        // IO3EFileOpener                                               
        INativeO3EFileWrapper CreateFile(string fullPath);
        INativeO3EFileWrapper OpenFile(string fullPath);
        INativeO3EFileWrapper OpenFileWritable(string fullPath);
        INativeO3EFileWrapper OpenFileAsReplicationSource(string fullPath);
        INativeO3EFileWrapper OpenFileAsReplicationTarget(string fullPath);
        INativeO3ESnapshotFileWrapper CreateSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo);
        INativeO3ESnapshotFileWrapper OpenSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo);
        /// <summary>
        /// Overload that also takes a scid ahead of the path, with the same open info.
        /// </summary>
        INativeO3ESnapshotFileWrapper OpenSnapshotFile(UInt64 scid, string fullPath, O3ESnapshotFileOpenInfo openFileInfo);

        IO3EChangeSet GetChangesBetweenSnapshots(INativeO3ESnapshotFileWrapper start, INativeO3ESnapshotFileWrapper end, bool includeWritableChanges);
        /// <summary>
        /// Works from identifiers instead of opened wrappers: a volume Guid, start and end scids
        /// and an explicit size, which the wrapper overload does not take.
        /// </summary>
        IO3EChangeSet GetChangesBetweenSnapshots(Guid volumeId, UInt64 startScid, UInt64 endScid, UInt64 size, bool includeWritableChanges);

        /// <summary>
        /// Linkage is set through the open info plus three scids but read back by volume Guid and a
        /// single scid, so the two calls address a snapshot differently.
        /// </summary>
        void SetSnapshotLinkage(O3ESnapshotFileOpenInfo openFileInfo, UInt64 parentScid, UInt64 childScid, UInt64 baseScid);

        O3ELinkageInfo GetSnapshotLinkage(Guid volumeId, UInt64 scid);

        // IO3EDevice
        UInt64 GetFileSizeByFullPath(String fullPath);
        Boolean DirectoryExists(String fullPath);
        Boolean FileExists(String fullPath);
        void DeleteDirectory(String fullPath);
        void DeleteFile(String fullPath);
        void DeleteSnapshotFiles(Guid volumeId, UInt64 startScid, UInt64 endScid);
        /// <summary>
        /// Same scid range as the overload above, plus a callback that receives
        /// RofsStorageExpireStatus values.
        /// </summary>
        void DeleteSnapshotFiles(Guid volumeId, UInt64 startScid, UInt64 endScid, Action<Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data.StorageLayerApiTypes.RofsStorageExpireStatus> callback);
        Boolean IsDirectoryEmpty(String fullPath);
        void Rename(String existingFullPath, String newFullPath);
        UInt64 PathToScid(String path);
        IEnumerable<String> GetSubdirectoriesInDirectory(String fullPath);
        IEnumerable<String> GetFilesInDirectory(String fullPath);
        IEnumerable<DirectoryEntry> GetDirectoryEntries(String fullPath);

        /// <summary>
        /// Visits entries through a DirectoryScanActionV2 callback instead of returning a sequence
        /// as GetDirectoryEntries does.
        /// </summary>
        void ForEachDirectoryEntry(string fullPath, DirectoryScanActionV2 scanAction);

        /// <summary>
        /// Takes separate source and target offsets over one shared length, reports progress as a
        /// UInt64 through progressCallback, and accepts both a CancellationToken and a
        /// DirectReplicationTerminationBundle.
        /// </summary>
        void ReplicateToFile(INativeO3EFileWrapper source,
                             INativeO3EFileWrapper target,
                             UInt64 sourceOffset,
                             UInt64 targetOffset,
                             UInt64 length,
                             Action<UInt64> progressCallback,
                             CancellationToken cancellationToken,
                             DirectReplicationTerminationBundle terminationBundle);

        void MergeToFile(INativeO3EFileWrapper source,
                         INativeO3EFileWrapper target,
                         UInt64 sourceOffset,
                         UInt64 targetOffset,
                         UInt64 length,
                         CancellationToken cancellationToken);

        /// <summary>
        /// Differs from the overload above only by the progressCallback parameter.
        /// </summary>
        void MergeToFile(INativeO3EFileWrapper source,
                         INativeO3EFileWrapper target,
                         UInt64 sourceOffset,
                         UInt64 targetOffset,
                         UInt64 length,
                         Action<UInt64> progressCallback,
                         CancellationToken cancellationToken);

        void UnsafeDropUnderlyingDevice();

        void DropUnderlyingDevice();

        void ReplaceUnderlyingDevice(IDevice underlyingDevice, IO3EStorageGroup storageGroup);
    }

    /// <summary>
    /// Internal to the assembly; it exposes the owning device as IO3EDeviceInternal rather than the
    /// public IO3EDevice, so items can reach internal members such as LockingPolicy.
    /// </summary>
    internal interface IO3EFileSystemItem
    {
        IO3EDeviceInternal Device { get; }
    }
}

/*
 * A disposable storage device that manages directories and files by path and opens plain and
 * snapshot files. It also handles snapshot linkage, deletion by scid range, change sets and dedupe
 * statistics.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;
    using System.Collections.Generic;
    using Data;

    public interface IDevice : IDisposable
    {
        DeviceAttributes Attributes { get; }

        string LastError { get; }

        string Name { get; }

        DeviceStats Stats { get; }

        IEnumerable<string> DependentTraces { get; }

        void MakeDirectory(string path);

        void EraseDirectory(string path);

        /// <summary>
        /// Unlike EraseDirectory, accepts a non-empty directory, and it returns a uint.
        /// </summary>
        uint EraseNonEmptyDirectory(string path);

        bool IsAccessible(string path, AccessModes mode);

        DirectoryEntry GetPathEntry(string path);

        /// <summary>
        /// Name-only listing; the V2 forms below yield full DirectoryEntry values.
        /// </summary>
        IEnumerable<string> DirectoryEntries(string path);

        /// <summary>
        /// Callback forms of the listings, one per delegate type.
        /// </summary>
        void ForEachFileInDirectory(string path, DirectoryScanAction callback);

        IEnumerable<DirectoryEntry> DirectoryEntriesV2(string path);

        void ForEachFileInDirectory(string path, DirectoryScanActionV2 callback);

        IFile Open(string path, OpenModes mode);

        /// <summary>
        /// Snapshot files open by path or by scid, each with a volume id, image type, mode, size
        /// and block size.
        /// </summary>
        ISnapshotFile OpenSnapshotFile(string path, Guid volumeId, StorageImageType imageType, StorageOpenModes mode, ulong size, ulong blockSize);

        ISnapshotFile OpenSnapshotFile(ulong scid, Guid volumeId, StorageImageType imageType, StorageOpenModes mode, ulong size, ulong blockSize);

        ISnapshotFile CreateSnapshotFileAfterRollback(string path, Guid volumeId, ulong rollbackScid, StorageLayerApiTypes.RofsStorageRollbackCallback callback, IntPtr callbackArg);

        void SetSnapshotLinkage(ulong scid, Guid volumeId, ulong parentScid, ulong childScid, ulong baseScid);

        Internal.O3ELinkageInfo GetSnapshotLinkage(ulong scid, Guid volumeId);

        /// <summary>
        /// Deletes one volume's snapshots from startScid to endScid and reports through the expire
        /// callback.
        /// </summary>
        void DeleteSnapshotFiles(Guid volumeId, ulong startScid, ulong endScid, StorageLayerApiTypes.RofsStorageExpireCallback callback, IntPtr callbackArg);

        /// <summary>
        /// Maps a path to its scid, letting path-based callers use the scid overloads.
        /// </summary>
        ulong PathToScid(string path);

        ISnapshotChangeSet OpenChangeSet(Guid volumeId, ulong startScid, ulong endScid, StorageChangeSetFlags flags);
        
        ulong GetFileSize(string path);
        
        DedupeStats GetDedupeStats(string filePath);
        void Rename(string oldPath, string newPath);
        void Unlink(string path);
    }
}

/*
 * Opens, creates, closes and renames native files by full path, with modes for writing and for use
 * as a replication source or target; snapshot files open by path or by scid.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Internal
{
    using O3EFileSystem;
    using O3EFileSystem.Data;

    public interface IO3EFileOpener
    {
        IFile CreateFile(string fullPath);

        IFile OpenFile(string fullPath);

        IFile OpenFileWritable(string fullPath);

        IFile OpenFileAsReplicationSource(string fullPath);

        IFile OpenFileAsReplicationTarget(string fullPath);

        /// <summary>
        /// Snapshot calls also take open info; each opening mode has both a path overload and a
        /// scid overload, except create, which is path only.
        /// </summary>
        ISnapshotFile CreateSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo);

        ISnapshotFile OpenSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo);
        
        ISnapshotFile OpenSnapshotFile(ulong scid, O3ESnapshotFileOpenInfo openFileInfo);
        
        ISnapshotFile OpenSnapshotFileAsReplicationSource(string fullPath, O3ESnapshotFileOpenInfo openFileInfo);
        
        ISnapshotFile OpenSnapshotFileAsReplicationSource(ulong scid, O3ESnapshotFileOpenInfo openFileInfo);
        
        ISnapshotFile OpenSnapshotFileAsReplicationTarget(string fullPath, O3ESnapshotFileOpenInfo openFileInfo);
        
        ISnapshotFile OpenSnapshotFileAsReplicationTarget(ulong scid, O3ESnapshotFileOpenInfo openFileInfo);

        /// <summary>
        /// Closing takes both the file and its full path.
        /// </summary>
        void CloseFile(IFile file, string fullPath);

        void RenameFile(string existingFullPath, string newFullPath);
    }
}

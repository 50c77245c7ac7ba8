/*
 * A directory node in the storage tree with a parent, child directories and files, which creates,
 * finds, deletes and clears its contents.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public interface IO3EDirectory
    {
        string Name { get; }

        string FullPath { get; }

        System.Collections.Generic.IEnumerable<IO3EDirectory> Subdirectories { get; }

        System.Collections.Generic.IEnumerable<IO3EFileDescription> Files { get; }

        IO3EDirectory ParentDirectory { get; }

        /// <summary>
        /// checkExistence, together with throwOnMissing (true by default), governs how a missing
        /// file is handled.
        /// </summary>
        IO3EFileDescription FindFile(string name, bool checkExistence, bool throwOnMissing = true);

        IO3EFile CreateFile(string name);

        IO3ESnapshotFile CreateSnapshotFile(string name, O3ESnapshotFileOpenInfo snapshotFileOpenInfo);

        IO3EDirectory CreateSubdirectory(string name);

        bool ContainsFile(string name);

        bool ContainsDirectory(string directoryName);

        void Delete();

        bool IsEmpty();

        void Clear();
    }
}

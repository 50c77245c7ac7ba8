/*
 * A snapshot data file with its scid and open info, parent, child and base scid linkage,
 * special-snapshot readers and writers, and change sets.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using O3EFileSystem;
    using Internal;

    public interface IO3ESnapshotDataFile : IO3EDataFile, IDisposable
    {
        ulong DataFileScid { get; }

        O3ESnapshotFileOpenInfo OpenInfo { get; }

        void SetLinkage(ulong parentScid, ulong childScid, ulong baseScid);

        O3ELinkageInfo GetLinkage();

        IO3EDataFileWriter StartWritingSpecialSnapshot(ReadPriority priority = ReadPriority.Medium);

        IO3EDataFileReader StartReadingSpecialSnapshot(ReadPriority priority = ReadPriority.Medium);

        /// <summary>
        /// Compares against an older snapshot data file, optionally including writable changes.
        /// </summary>
        IO3EChangeSet GetChanges(IO3ESnapshotDataFile older, bool includeWritableChanges);
    }
}

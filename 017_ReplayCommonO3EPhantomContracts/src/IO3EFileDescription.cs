/*
 * Describes a file by name and path, whether it exists, and its directory and device, and opens,
 * deletes or links it as a plain or snapshot file.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using Storage;
    using O3EFileSystem.Data;
    using O3EFileSystem;
    using Internal;
    using System;

    public interface IO3EFileDescription
    {
        string Name { get; }

        string FullPath { get; }

        bool Exists { get; }

        IO3EDirectory ParentDirectory { get; }

        IO3EDevice Device { get; }

        IO3EFile Open();

        IO3EFile OpenWritable();

        IO3ESnapshotFile OpenAsSnapshotFile(O3ESnapshotFileOpenInfo snapshotFileOpenInfo);

        void Delete();

        void DeleteAsSnapshotFile(O3ESnapshotFileOpenInfo snapshotFileOpenInfo);

        /// <summary>
        /// Records parent, child and base scids using the snapshot open info.
        /// </summary>
        void SetLinkage(O3ESnapshotFileOpenInfo snapshotFileOpenInfo, UInt64 parentScid, UInt64 childScid, UInt64 baseScid);

        O3ELinkageInfo GetLinkage(Guid volumeId, UInt64 scid);

        UInt64 GetSize();

        UInt64 GetScid();
    }
}

/*
 * An open snapshot file with a scid, parent, child and base linkage, and change sets against an
 * older snapshot.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using O3EFileSystem;
    using O3EFileSystem.Data;
    using Internal;
    
    public interface IO3ESnapshotFile : IO3EFile, IDisposable
    {
        ulong Scid { get; }

        void SetLinkage(ulong parentScid, ulong childScid, ulong baseScid);

        O3ELinkageInfo GetLinkage();

        /// <summary>
        /// Flush overload that reports completion status through a callback.
        /// </summary>
        void Flush(Action<StorageLayerApiTypes.RofsStorageFlushStatus> callback);

        IO3EChangeSet GetChanges(IO3ESnapshotFile older, bool includeWritableChanges);
    }
}

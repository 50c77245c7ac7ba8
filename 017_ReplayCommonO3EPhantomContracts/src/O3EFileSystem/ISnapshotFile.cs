/*
 * A native file with a scid and linkage, whose Flush reports completion through a callback and an
 * argument.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;
    using Data;
    using Internal;

    public interface ISnapshotFile : IFile, IDisposable
    {
        ulong Scid { get; }

        void SetLinkage(ulong parentScid, ulong childScid, ulong baseScid);

        O3ELinkageInfo GetLinkage();

        void Flush(StorageLayerApiTypes.RofsStorageFlushCallback callback, IntPtr callbackArg);
    }
}

/*
 * Builds a volume snapshot that also reads and writes custom metadata. It takes a bitmap stream
 * and a ulong file scid, and reports remote snapshot file info.
 */
using System.IO;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.O3E.Phantom
{
    public interface IO3EDirectVolumeSnapshotBuilder :
        ICustomMetadataReader, ICustomMetadataWriter,
        IO3EVolumeSnapshotBuilderBase
    {
        void SetSnapshotIndividualBitmap(Stream bitmap);
        void SetSnapshotFileScid(ulong scid);
        O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo();
    }
}

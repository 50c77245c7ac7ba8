using System.IO;
using Replay.Core.Contracts.RecoveryPoints.MetadataStorage;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Replication;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom
{
    /// <summary>
    /// IO3EDirectVolumeImageBuilder
    /// </summary>
    public interface IO3EDirectVolumeImageBuilder: IVolumeImageBuilderBase
    {
        /// <summary>
        /// SetSnapshotIndividualBitmap
        /// </summary>
        /// <param name="bitmap"></param>
        void SetSnapshotIndividualBitmap(Stream bitmap);

        /// <summary>
        /// SetSnapshotFileScid
        /// </summary>
        /// <param name="scid"></param>
        void SetSnapshotFileScid(ulong scid);

        /// <summary>
        /// GetRemoteSnapshotFileInfo
        /// </summary>
        /// <returns></returns>
        O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo();
    }
}

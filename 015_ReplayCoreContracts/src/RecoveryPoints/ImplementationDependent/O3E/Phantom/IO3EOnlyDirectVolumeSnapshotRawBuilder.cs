using System.IO;
using System.Security.Cryptography;
using Replay.Core.Contracts.Replication;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom
{
    /// <summary>
    /// IO3EOnlyVolumeSnapshotRawBuilder
    /// </summary>
    public interface IO3EOnlyDirectVolumeSnapshotRawBuilder : IImplementationDependentVolumeSnapshotBuilderBase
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

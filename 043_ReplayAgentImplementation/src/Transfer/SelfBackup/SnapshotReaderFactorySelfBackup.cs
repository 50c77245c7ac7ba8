/*
 * Chooses a reader for a stored snapshot by loading its metadata: a PreviousEpoch of 0 means a
 * standalone base snapshot, anything else an incremental one that needs its whole chain. The
 * metadata stream is closed when Create returns; the chosen reader opens its own files.
 */
using System.IO;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer.SelfBackup;

namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    public class SnapshotReaderFactorySelfBackup : ISnapshotReaderFactorySelfBackup
    {
        #region Implementation of ISnapshotReaderFactorySelfBackup

        public ISnapshotReaderSelfBackup Create(string snapshotBaseDirectory, string volumeDirectoryName, ulong epoch)
        {
            using (var stream = File.OpenRead(SelfBackupPathHelper.BuildSnapshotMetadataFilePath(snapshotBaseDirectory, volumeDirectoryName, epoch, false)))
            {
                var snapshotMetadata = SnapshotMetadata.Load(stream);
                // The reader is built while the metadata stream is still open, which works because
                // both only read that file.
                return snapshotMetadata.PreviousEpoch == 0
                           ? new BaseReaderSelfBackup(snapshotBaseDirectory, volumeDirectoryName, epoch)
                           : (ISnapshotReaderSelfBackup)new IncrementalReaderSelfBackup(snapshotBaseDirectory, volumeDirectoryName, epoch);
            }
        }

        #endregion
    }
}

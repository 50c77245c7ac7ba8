/*
 * Creates a self-backup snapshot reader from a base directory, a volume directory name and an
 * epoch.
 */
namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    public interface ISnapshotReaderFactorySelfBackup
    {
        ISnapshotReaderSelfBackup Create(string snapshotBaseDirectory, string volumeDirectoryName, ulong epoch);
    }
}

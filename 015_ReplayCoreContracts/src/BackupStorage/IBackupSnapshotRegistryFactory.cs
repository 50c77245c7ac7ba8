/*
 * Creates a snapshot registry for a given backup repository.
 */
namespace Replay.Core.Contracts.BackupStorage
{
    public interface IBackupSnapshotRegistryFactory
    {
        IBackupSnapshotRegistry Create(IBackupRepository repository);
    }
}

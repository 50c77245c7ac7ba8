/*
 * Class with no state; its only member is an empty constructor.
 */
namespace Replay.Core.Contracts.BackupStorage
{
    public class BackupRepositoryStatistic
    {
        public BackupRepositoryStatistic()
        {
        }
    }
}

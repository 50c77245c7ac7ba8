/*
 * Creates a recovery points loader bound to one repository.
 */
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IRecoveryPointsLoaderFactory
    {
        IRecoveryPointsLoader Create(IRepository repository);
    }
}

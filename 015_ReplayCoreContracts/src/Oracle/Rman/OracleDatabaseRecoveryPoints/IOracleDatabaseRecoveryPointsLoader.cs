/*
 * Loads database recovery points, taking a cancellation token and reporting through a progress
 * callback. The factory creates one disposable loader for each repository it is given.
 */
using System;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Repositories;
using System.Threading;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    public interface IOracleDatabaseRecoveryPointsLoader : IDisposable
    {
        void LoadOracleDatabaseRecoveryPoints(CancellationToken cancellationToken, ProgressCallback progressCallback);
    }

    public interface IOracleDatabaseRecoveryPointsLoaderFactory
    {
        IOracleDatabaseRecoveryPointsLoader Create(IRepository repository);
    }
}

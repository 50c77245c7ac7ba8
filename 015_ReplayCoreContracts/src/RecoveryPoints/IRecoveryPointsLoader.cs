/*
 * A disposable loader that loads recovery points, taking a cancellation token and a progress
 * callback.
 */
using System;
using System.Threading;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IRecoveryPointsLoader : IDisposable
    {
        void LoadRecoveryPoints(CancellationToken cancellationToken, Replay.Common.Contracts.ProgressCallback progressCallback);
    }
}

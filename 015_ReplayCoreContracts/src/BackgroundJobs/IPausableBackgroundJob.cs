/*
 * Adds pause support to background and prolonged jobs: a pause handle, an IsPaused flag, and
 * paused and resumed events.
 */
using System;

namespace Replay.Core.Contracts.BackgroundJobs
{
    public interface IPausableBackgroundJob: IBackgroundJob, IProlongedAction
    {
        event EventHandler ExecutionPaused;
        event EventHandler ExecutionResumed;

        bool IsPaused { get; }

        IDisposable PauseExecution();
    }
}

/*
 * A long-running action that callers can wait on, with a timeout or a cancellation token, and
 * extend with follow-up actions. Each ContinueWith returns an IProlongedAction, so calls chain.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
	using System;
	using System.Threading;

public interface IProlongedAction
    {
        IProlongedAction ContinueWith(Action action);

        IProlongedAction ContinueWith(Action action, JobStatusFlags statusFlags, Boolean executeSynchronously);

        IProlongedAction ContinueWith(Action<BackgroundJobInfo> action, JobStatusFlags statusFlags, Boolean executeSynchronously);

        void Wait();

        Boolean Wait(Int32 millisecondsTimeout);

        void Wait(CancellationToken cancellationToken);
    }
}

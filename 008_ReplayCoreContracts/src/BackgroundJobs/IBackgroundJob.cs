namespace Replay.Core.Contracts.BackgroundJobs
{
	using System;
	using Replay.Core.Contracts.Events.EventDefinitions;
	using Replay.Reporting.Contracts;
	using System.Threading;
	using System.Threading.Tasks;
	using WCFClientBase;

/// <summary>
/// Contract for a long-running server job: lifecycle events, cancellation, blocking on another job,
/// retry scheduling and progress reporting.
/// </summary>
public interface IBackgroundJob : IProlongedAction
    {
        event EventHandler<BackgroundJobEventArgs> Changed;

        event EventHandler<BackgroundJobEventArgs> Ended;

        event EventHandler<EventArgs> QueuedJobIsCanceled;

        event EventHandler<BackgroundJobEventArgs> Running;

        event EventHandler<BackgroundJobEventArgs> Starting;

        /// <summary>
        /// Use IsCancelable to check whether cancellation applies to this job.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Records that this job waits on another job; BlockerJobId exposes the blocking job's id.
        /// </summary>
        void SetBlocked(IBackgroundJob @by, string why);

        // Description:
        //     Returns a JobInfo instance that represents the current state of this instance.
        //
        // Returns:
        //     An instance of the JobInfo that represents the current state of this instance.
        BackgroundJobInfo SelectInfo();

        void StartJob();

        /// <summary>
        /// Determines if repost task service should start next timer time (according to RetryTimerSpans
        /// from service descriptor) and execute the task OR not.
        /// </summary>
        /// <returns>True if yes - next trying should start, false otherwise.</returns>
        bool ShouldStartNextTry();

        /// <summary>
        /// Event that indicates the upcoming try of the repost job.
        /// </summary>
        /// <param name="jobInfo">The JobInfo instance containing details of the repost scenario.</param>
        /// <returns>Event that will be raised after the timing to try a repost after a delay.</returns>
        IObservable<JobRetrySignal> NextTryEvent(BackgroundJobInfo jobInfo);

        /// <summary>
        /// Replaces the request the job runs with; Request returns the current one.
        /// </summary>
        void UpdateJobRequest(BackgroundJobRequest request);

        Guid Id { get; }

        string Summary { get; }

		string JobLoggingName { get; }

		string Phase { get; }

        bool IsCancelable { get; }

        Guid BlockerJobId { get; }

        BackgroundJobType JobType { get; }

        /// <summary>
        /// Unit in which TotalWork and Progress are counted.
        /// </summary>
        JobProgressUnit WorkUnit { get; }

        JobStatus Status { get; }

        ulong TotalWork { get; }

        BackgroundJobRequest Request { get; }

        /// <summary>
        /// Progress expressed against TotalWork as a whole percentage.
        /// </summary>
        uint PercentProgress { get; }

        ulong Progress { get; }

        DateTime CreationTime { get; }

        DateTime StartTime { get; }

        DateTime EndTime { get; }

        double Rate { get; }

        TimeSpan EstimatedTimeRemaining { get; }

        TimeSpan ElapsedTime { get; }

        /// <summary>
        /// The server-side error when the job failed; FailureReasonException holds the exception
        /// behind it.
        /// </summary>
        ServerError FailureReason { get; }

        Exception FailureReasonException { get; }

        CancellationToken CancellationToken { get; }

        bool HasStarted { get; }

        bool IsDone { get; }

        /// <summary>
        /// Task that completes when the job finishes; the Wait overloads block on the job's
        /// completion.
        /// </summary>
        Task Task { get; }

        string IdLogString { get; }

        IBackgroundJobReportingComponent ReportingComponent { get; }
    }
}

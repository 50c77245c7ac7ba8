namespace Replay.Core.Contracts.FileSearch.Jobs
{
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// Searches for file matching provided criteria
    /// </summary>
    public interface IFileSearchJob : IParentBackgroundJob
    {
        /// <summary>
        /// Gets the request.
        /// </summary>
        FileSearchJobRequest Request { get; }

        /// <summary>
        /// Attempts to pause the job.
        /// </summary>
        void PauseJob();

        /// <summary>
        /// Attempts to resume the job.
        /// </summary>
        void ResumeJob();
    }
}

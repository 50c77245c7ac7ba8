namespace Replay.Core.Contracts.FileSearch.Jobs
{
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// Restores searched files
    /// </summary>
    public interface IFileRestoreJob : IParentBackgroundJob
    {
        /// <summary>
        /// The count of files restored.
        /// </summary>
        /// <value>
        /// The count of files restored.
        /// </value>
        uint RestoredFilesCount { get; }

        /// <summary>
        /// Gets the request.
        /// </summary>
        FileRestoreJobRequest Request { get; }
    }

    /// <summary>
    /// Restored file notifier
    /// </summary>
    public delegate void FileRestoredNotifier(string fileName);

    /// <summary>
    /// File search job match
    /// </summary>
    /// <param name="match">The match.</param>
    public delegate bool FileSearchJobMatch(FoundFileInfoInternal match);
}

namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The job that truncates the logs of an Oracle database.
    /// </summary>
    public interface IOracleLogTruncationJob : IBackgroundJob
    {
    }
}

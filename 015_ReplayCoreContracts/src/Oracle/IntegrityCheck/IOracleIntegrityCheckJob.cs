namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The job that checks the integrity of Oracle databases in a recovery point.
    /// </summary>
    public interface IOracleIntegrityCheckJob : IBackgroundJob
    {
    }
}

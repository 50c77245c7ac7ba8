namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The job that checks the checksums of Exchange databases in a recovery point.
    /// </summary>
    public interface IChecksumCheckJob : IBackgroundJob
    {
    }
}

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The job that checks that Exchange databases in a recovery point can be mounted.
    /// </summary>
    public interface IMountabilityCheckJob : IBackgroundJob
    {
    }
}

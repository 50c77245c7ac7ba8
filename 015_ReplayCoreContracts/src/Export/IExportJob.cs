namespace Replay.Core.Contracts.Export
{
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The job that exports a recovery point to a virtual machine.
    /// </summary>
    public interface IExportJob : IParentBackgroundJob
    {
    }
}

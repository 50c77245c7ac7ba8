using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Defines methods and properties needed for bootable CD build job
    /// </summary>
    public interface IBootCdBuilderJob : IParentBackgroundJob
    {
		/// <summary>
		/// Informational messages writer
		/// </summary>
		IStatusWriter StatusWriter { get; }
    }
}

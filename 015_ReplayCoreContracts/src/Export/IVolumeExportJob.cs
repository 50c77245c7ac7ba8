namespace Replay.Core.Contracts.Export
{
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// The volume export job interface.
    /// </summary>
    public interface IVolumeExportJob : IChildBackgroundJob
    {
        /// <summary>
        /// Gets the volume name.
        /// </summary>
        VolumeName VolumeName { get; }

        /// <summary>
        /// Updates the job information.
        /// </summary>
        /// <param name="info">The job information.</param>
        void UpdateJobInfo(BackgroundJobInfo info);
    }
}

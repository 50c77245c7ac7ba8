namespace Replay.Core.Contracts.Scheduling
{
    using System;

    using Replay.ServiceHost.Contracts.Services;

    /// <summary>Provides entry pausing, resuming and forcing, schedule listing, and configuration tracking for
    /// scheduling implementations.</summary>
    public interface ISchedulingService<TEntryConfiguration> : IMultielementConfigurableService<TEntryConfiguration>, IBackupableService
        where TEntryConfiguration : SchedulingConfiguration
    {
        /// <summary>Pauses the entry with the given ID.</summary>
        /// <param name="id">ID of entry to pause.</param>
        void PauseEntry(Guid id);

        /// <summary>Resumes the entry with the given ID.</summary>
        /// <param name="id">ID of entry to resume.</param>
        void ResumeEntry(Guid id);

        /// <summary>Forces the entry with the given ID.</summary>
        /// <param name="id">ID of entry to force.</param>
        void ForceEntry(Guid id);
    }
}

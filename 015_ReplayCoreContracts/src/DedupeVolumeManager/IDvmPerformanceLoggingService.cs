namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// DVM performance logging service.
    /// </summary>
    public interface IDvmPerformanceLoggingService : IConfigurableService<DvmPerformanceLoggingConfiguration>, IDisposable
    {
        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        DvmPerformanceLoggingSettings Settings { get; set; }
    }
}

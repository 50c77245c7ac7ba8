using System;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    /// <summary>
    /// UpdateFound is raised when a check finds an update; ForceUpgrade installs it and restarts
    /// Core, and IsCoreServiceRestarting stays true during that restart.
    /// </summary>
    public interface IAutoUpdateService : IConfigurableService<AutoUpdateConfiguration>
    {
        /// <summary>
        /// Notifies that a new update is found
        /// </summary>
        event EventHandler<NewUpdateEventArgs> UpdateFound;

        /// <summary>
        /// Gets updater state
        /// </summary>
        UpdateState State { get; }

        /// <summary>
        /// Gets if Core service is currently restarting after an update has been applied.
        /// </summary>
        bool IsCoreServiceRestarting { get; }

        /// <summary>
        /// Checks for updates
        /// </summary>
        bool CheckUpdates();

        /// <summary>
        /// Updates Core (Installs package, copies new files and restarts Core service)
        /// </summary>
        void ForceUpgrade();
    }
}

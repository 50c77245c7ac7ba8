using System;
using System.Collections.Generic;

using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Storage;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    /// <summary>
    /// O3E server representation interface.
    /// </summary>
    public interface IO3EServer : IDisposable
    {
        /// <summary>
        /// Occurs when the server's configuration changes that would require a session restart/reconnection.
        /// </summary>
        event EventHandler<O3EServerConfigurationChangedEventArgs> ServerConfigurationChanged;

        /// <summary>
        /// Gets or sets the server configuration.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        O3EServerConfiguration Configuration { get; set; }

        /// <summary>
        /// Gets a value indicating whether server is fully configured.
        /// </summary>
        bool IsFullyConfigured { get; }

        /// <summary>
        /// Gets a value indicating whether the server has administrative credentials.
        /// </summary>
        bool HasAdministrativeCredentials { get; }

        /// <summary>
        /// Gets the mini- repository structure.
        /// </summary>
        O3EServerSummaryInfo SummaryInfo { get; }

        /// <summary>
        /// Gets the collection of hosted repositories.
        /// </summary>
        IEnumerable<IO3ERepository> HostedRepositories { get; }

        /// <summary>
        /// Gets the server session info.
        /// </summary>
        IO3ESession Session { get; }

        /// <summary>
        /// Gets the server state.
        /// </summary>
        ServerState ServerState { get; }

        /// <summary>
        /// Gets a value indicating whether observation of server state is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if observation is active; otherwise, <c>false</c>.
        /// </value>
        bool ServerObservationActive { get; set; }

        /// <summary>
        /// Gets O3E server version info.
        /// </summary>
        O3EServerVersionInfo VersionInfo { get; }

        /// <summary>
        /// Updates the server environment settings.
        /// </summary>
        void UpdateHostEnvironmentSettings();

        /// <summary>
        /// Validates the server environment settings.
        /// </summary>
        bool ValidateAndFixSessionIfNeeded();

        /// <summary>
        /// Restarts the server O3E capabilities.
        /// </summary>
        void RestartServices();

        /// <summary>
        /// Initializes the server session.
        /// </summary>
        void InitializeSession();

        /// <summary>
        /// Closes the server session.
        /// </summary>
        void CloseSession();

        /// <summary>
        /// Used to validate whether the server's installed software supports upgrade.
        /// </summary>
        void ValidateReadyForUpgrade();

        /// <summary>
        /// Exports the server configuration to the 'reconnect settings' parameters file.
        /// </summary>
        void UpdateConfiguration();
    }
}

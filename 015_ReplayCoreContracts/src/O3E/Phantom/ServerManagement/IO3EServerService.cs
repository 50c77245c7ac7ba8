using System;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    /// <summary>
    /// Phantom repository service published in order to record O3E job archives.
    /// </summary>
    public interface IO3EServerService : IDeferredInitializationService, IBackupableService
    {
        #region Public Events

        /// <summary>
        /// Gets the servers provider.
        /// </summary>
        /// <value>
        /// The servers.
        /// </value>
        IO3EServerProvider Servers { get; }

        #endregion

        #region Public Methods, Properties & Indexers

        /// <summary>
        /// Validates the server restrictions.
        /// </summary>
        void ValidateServerRestrictions(string serverHostName);

        /// <summary>
        /// Validates the repository restrictions.
        /// </summary>
        void ValidateRepositoryRestrictions(string serverHostName);

        /// <summary>
        /// Creates the new server and saves its configuration.
        /// </summary>
        /// <param name="configuration">The server configuration.</param>
        /// <param name="withPausedObservation">If server should be created with paused observation.</param>
        void CreateServer(O3EServerConfiguration configuration, bool withPausedObservation = false);

        /// <summary>
        /// Deletes the server configuration.
        /// </summary>
        void DeleteServer(Guid serverId);

        /// <summary>
        /// Finds the server by host name.
        /// </summary>
        /// <param name="hostName">Name of the host.</param>
        /// <returns>
        /// O3EServer or null, if server not found.
        /// </returns>
        IO3EServer FindServerByHostName(string hostName);

        /// <summary>
        /// Reads the server configurations from the given backup location.
        /// </summary>
        /// <param name="configurationBackupLocation">The configuration backup location.</param>
        /// <returns>The server configurations read from the backup.</returns>
        O3EServerConfigurationCollection ReadServerConnectionInfosFromBackupLocation(ConfigurationBackupLocation configurationBackupLocation);

        /// <summary>
        /// Indicates if credentials are valid and have administrative privileges on remote host.
        /// </summary>
        /// <param name="serverConfiguration">server configuration with credentials</param>
        /// <returns>true, if credentials are valid and have administrative privileges.</returns>
        bool CheckCredentialsForAdministrativePrivileges(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Updates the server configuration.
        /// </summary>
        /// <param name="serverConfiguration">The server configuration.</param>
        void UpdateServerConfiguration(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Changes the server login credentials.
        /// </summary>
        /// <param name="serverConfiguration">The server configuration.</param>
        void ChangeServerLoginCredentials(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Checks if server exists and has saved valid credentials.
        /// </summary>
        /// <param name="host">Server hostname</param>
        /// <returns>true, if server has already been configured and valid credentials are saved otherwise false.</returns>
        bool CheckIfServerHasSavedCredentials(string host);

        /// <summary>
        /// Reviews the new credentials for the server.
        /// </summary>
        /// <param name="credentials">configured credentials</param>
        void ChangeServerO3ECredentials(O3ECredentials credentials);

        /// <summary>
        /// Queries operation system type of server
        /// </summary>
        /// <param name="serverConfiguration">server configuration</param>
        /// <returns>operation system type</returns>
        OSType GetOperationSystemType(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Gets the plugin version info for this core
        /// </summary>
        /// <returns>O3E version info</returns>
        O3EPluginVersionInfo GetPluginVersion();

        /// <summary>
        /// Gets the non-empty storage groups present on the specified O3E server
        /// </summary>
        /// <param name="serverConfiguration">The server's Configuration.</param>
        /// <returns></returns>
        O3ENameCollection GetNonemptyStorageGroups(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Gets the list of devices present in the specified storage group.
        /// </summary>
        /// <param name="serverConfiguration">The server Configuration.</param>
        /// <param name="storageGroup">Name of storage group to enumerate.</param>
        /// <returns></returns>
        O3ENameCollection GetDevices(O3EServerConfiguration serverConfiguration, string storageGroup);

        /// <summary>
        /// Resolves which O3E credentials a call should use, starting from the credentials the
        /// caller passed in. Callers should use the returned value rather than the argument, since
        /// the result is not guaranteed to be the same instance or values.
        /// </summary>
        O3ECredentials GetCredentialsToUse(O3ECredentials passedCredentials);

        #endregion Public Methods, Properties & Indexers
    }
}

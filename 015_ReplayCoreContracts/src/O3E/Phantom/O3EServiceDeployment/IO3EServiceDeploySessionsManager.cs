using System;

using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// A manager for keeping track of O3E deploy/install sessions.
    /// </summary>
    public interface IO3EServiceDeploySessionsManager
    {
        /// <summary>
        /// Creates new session which will be used for O3E installation on given target.
        /// </summary>
        /// <param name="sessionId">unique session id</param>
        /// <param name="baseConfiguration">base configuration - upgrade mode needed to connect to preserve service config, when upgrading</param>
        void InitializeUpgradeSession(Guid sessionId, O3EDeployConfigurationBase baseConfiguration);

        /// <summary>
        /// Creates new session which will be used for O3E installation on given target.
        /// </summary>
        /// <param name="sessionId">unique session id</param>
        /// <param name="credentials"></param>
        /// <param name="isReinstallRequired">Session configuration</param>
        /// <param name="changeLoginCredentialsRequired">Session configuration</param>
        void InitializeInstallationSession(Guid sessionId, O3ECredentials credentials, bool isReinstallRequired, bool changeLoginCredentialsRequired);

        /// <summary>
        /// Removes given closed session from memory.
        /// </summary>
        /// <param name="sessionId">Session id</param>
        void TeardownInstallationSession(Guid sessionId);

        /// <summary>
        /// Gets session with given id.
        /// </summary>
        /// <param name="sessionId">Id of session</param>
        /// <returns>O3E Install Session</returns>
        IO3EDeploySession GetSession(Guid sessionId);

        /// <summary>
        /// Gets state of target service on given machine with respect to O3E service.
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        TargetMachineState CheckRepositoryServiceState(string host);

        /// <summary>
        /// Attempts to determine O3E version from target server.
        /// </summary>
        /// <returns>version or null</returns>
        Version GetVersionFromInstaller();
    }
}

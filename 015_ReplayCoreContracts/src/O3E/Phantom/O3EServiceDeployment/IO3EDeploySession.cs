using System;
using System.Security;

using Replay.Common.Contracts;
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// Session used to store configuration and state of O3E install and deploy procedures.
    /// </summary>
    public interface IO3EDeploySession
    {
        /// <summary>
        /// Deploy configuration which contains host information and connection parameters.
        /// </summary>
        O3EDeployConfigurationBase Configuration { get; set; }

        /// <summary>
        /// Gets the state of O3E service on target host.
        /// </summary>
        /// <returns></returns>
        TargetMachineInfo GetServiceState();

        /// <summary>
        /// Creates Custom user with credentials specified in the O3E Deploy Configuration
        /// on remote host. If some step of that procedure fails performs rollback and
        /// throws CannotCreateServiceUserException/CannotGrantAdministrativePrivilegesException
        /// </summary>
        void CreateCustomUser();

        /// <summary>
        /// Installs O3E package and starts the service on target machine with credentials from O3E Deploy Configuration
        /// </summary>
        void DeployService();

        /// <summary>
        /// Stops the service, uninstalls it and deletes service files from Default location.
        /// </summary>
        void RemoveService();

        /// <summary>
        /// Upgrades the service preserving app data and save settings.
        /// </summary>
        void UpgradeService();

        /// <summary>
        /// Ensures a O3E service installed through Core Console CmdLet capabilities.
        /// </summary>
        void EnsureServiceInstalledByCore();

        /// <summary>
        /// Starts O3E service on the remote machine if not running.
        /// </summary>
        bool TryStartService();

        /// <summary>
        /// Connects to the remote machine ensuring user has enough permissions to interact with O3E service.
        /// </summary>
        bool TryConnect(bool throwOnInvalidCredentials = true);

        /// <summary>
        /// Checks if the remote machine is running OS supported by O3E.
        /// </summary>
        void ValidateRemoteHostSuits();

        /// <summary>
        /// Checks if the remote machine and the machine where the repository will reside is running OS supported by O3E.
        /// </summary>
        void ValidateO3EDeploymentDestinations(string repositoryPath, string journalsPath, string dictionaryPath, string installPath = null);

        /// <summary>
        /// Checks drive performance for repository installation path
        /// </summary>
        /// <param name="repositoryPath"></param>
        /// <param name="journalsPath"></param>
        /// <param name="dictionaryPath"></param>
        void TestRepositoryDrivesPerformance(string repositoryPath, string journalsPath, string dictionaryPath);

        /// <summary>
        /// For local deployments ensure there is no old repository or installation at the
        /// destination location.
        /// </summary>
        bool IsRepositoryStructureValid();

        /// <summary>
        /// Check if service is available in given interval with given interval.
        /// </summary>
        void WaitForServiceAvailable(O3ECredentials credentials);

        /// <summary>
        /// Check if service is installed on the remote machine.
        /// </summary>
        /// <returns></returns>
        bool CheckServiceExists();
    }
}

using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;

using Replay.Common.Contracts;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// Responsible deployment of ocarina service to remote server
    /// </summary>
    [ServiceContract(Namespace = @"http://vendor.example/management/api/2010/05")]
    [ManagementService("o3ePhantomDeploymentManagement/")]
    [Description("Responsible deployment of ocarina service to remote server")]
    public interface IO3EPhantomDeploymentManagement
    {
        /// <summary>
        /// Tries to connect to remote or local repository with default credentials.
        /// </summary>
        /// <param name="host">Hostname specified in repository configuration wizard in EPC.</param>
        /// <returns>State of the repository service with state of valid credentials</returns>
        [WebInvoke(Method = "POST", UriTemplate = "repostate/{host}")]
        [Description("Tries to connect to remote or local repository with default credentials.")]
        [FaultContract(typeof(ServerError))]
        TargetMachineState CheckRepositoryServiceState(string host);

        /// <summary>
        /// Gets information about RDS service installation on remote machine
        /// </summary>
        /// <param name="sessionId">Identifier of session</param>
        /// <returns>Detailed information about target machine</returns>
        [WebInvoke(Method = "POST", UriTemplate = "serviceState/{sessionId}")]
        [Description("Gets information about RDS service installation on remote machine")]
        [FaultContract(typeof(ServerError))]
        TargetMachineInfo GetServiceState(string sessionId);

        /// <summary>
        /// Validates deployment destinations of RDS service.
        /// </summary>
        /// <param name="sessionId">Identifier of session</param>
        /// <param name="repositoryPath"></param>   
        /// <param name="deploymentOptionalParameters"></param>   
        [WebInvoke(Method = "POST", UriTemplate = "validateO3EDeploymentDestinations/{sessionId}/{repositoryPath}")]
        [Description("Validates deployment destinations of RDS service.")]
        [FaultContract(typeof(ServerError))]
        void ValidateO3EDeploymentDestinations(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters);

        /// <summary>
        /// Validates deployment destinations of RDS service.
        /// </summary>
        /// <param name="sessionId">Identifier of session</param>
        /// <param name="repositoryPath">RepositoryPath</param>
        /// <param name="deploymentOptionalParameters"></param>                      
        [WebInvoke(Method = "POST", UriTemplate = "testRepositoryDrivesPerformance/{sessionId}/{repositoryPath}")]
        [Description("Validates deployment destinations of RDS service.")]
        [FaultContract(typeof(ServerError))]
        void TestRepositoryDrivesPerformance(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters);

        /// <summary>
        /// Validates the performance of deployment destinations of the RDS service. This is implemented
        /// as a separate task because it takes so long.
        /// </summary>
        /// <param name="sessionId">Identifier of session</param>
        /// <param name="repositoryPath">RepositoryPath</param>
        /// <param name="deploymentOptionalParameters"></param>                      
        [WebInvoke(Method = "POST", UriTemplate = "startRepositoryDrivesPerformanceTest/{sessionId}/{repositoryPath}")]
        [Description("Validates the performance of deployment destinations of the RDS service. This is implemented as a separate task because it takes so long.")]
        [FaultContract(typeof(ServerError))]
        void StartRepositoryDrivesPerformanceTest(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters);

        /// <summary>
        /// Initialize service deploy session for given host.
        /// </summary>
        /// <param name="sessionId">sessionId</param>
        /// <param name="reinstallRequired">reinstallRequired</param>
        /// <param name="changeLoginCredentialsRequired">changeLoginCredentialsRequired</param>
        /// <param name="credentials"></param>
        [WebInvoke(Method = "POST", UriTemplate = "initializeDeploySession/{sessionId}/{reinstallRequired}/{changeLoginCredentialsRequired}")]
        [Description("Initialize service deploy session for given host.")]
        [FaultContract(typeof(ServerError))]
        void InitializeDeploymentSession(string sessionId, string reinstallRequired, string changeLoginCredentialsRequired, O3ECredentials credentials);

        /// <summary>
        /// Initialize service upgrade session for given server.
        /// </summary>
        /// <param name="sessionId">sessionId</param>
        /// <param name="serverId">Server which is going to be updated.</param>
        [WebInvoke(Method = "POST", UriTemplate = "initializeDeploySession/{sessionId}/{serverId}")]
        [Description("Initialize service upgrade session for given server.")]
        [FaultContract(typeof(ServerError))]
        void InitializeUpgradeSession(string sessionId, string serverId);

        /// <summary>
        /// Starts upgrade for given upgrade session.
        /// </summary>
        /// <param name="sessionId">sessionId</param>
        /// <param name="serverId">Server which is going to be updated.</param>
        [WebInvoke(Method = "POST", UriTemplate = "launchUpgradeSession/{sessionId}/{serverId}")]
        [Description("Starts upgrade for given upgrade session.")]
        [FaultContract(typeof(ServerError))]
        void UpgradeServer(string sessionId, string serverId);
    }
}

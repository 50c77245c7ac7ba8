/*
 * Declares the client contract for deploying and upgrading an O3E Phantom repository service on a
 * target machine. CheckRepositoryServiceState is addressed by host name, while the other
 * operations take a sessionId, which is the handle these calls share. Destination validation,
 * drive performance testing, deployment and upgrade session setup, and server upgrade each come as
 * a blocking call plus a Start-prefixed Task twin.
 */
namespace Replay.Core.Client
{
    using System.Threading.Tasks;

    using Replay.Common.O3E.Phantom.Contracts;

    using Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment;

    public interface IO3EPhantomDeploymentManagementCoreClient
    {
        void ResetConnection();

        TargetMachineState CheckRepositoryServiceState(
            string host);

        Task<TargetMachineState> StartCheckRepositoryServiceState(
            string host);

        TargetMachineInfo GetServiceState(
            string sessionId);

        Task<TargetMachineInfo> StartGetServiceState(
            string sessionId);

        void ValidateO3EDeploymentDestinations(
            string sessionId,
            string repositoryPath,
            DeploymentOptionalParameters deploymentOptionalParameters);

        Task StartValidateO3EDeploymentDestinations(
            string sessionId,
            string repositoryPath,
            DeploymentOptionalParameters deploymentOptionalParameters);

        void TestRepositoryDrivesPerformance(
            string sessionId,
            string repositoryPath,
            DeploymentOptionalParameters deploymentOptionalParameters);

        Task StartTestRepositoryDrivesPerformance(
            string sessionId,
            string repositoryPath,
            DeploymentOptionalParameters deploymentOptionalParameters);

        /// <summary>
        /// Same parameters as TestRepositoryDrivesPerformance; its Task twin is called
        /// StartStartRepositoryDrivesPerformanceTest because the Start prefix is added to a name
        /// that already begins with Start.
        /// </summary>
        void StartRepositoryDrivesPerformanceTest(
            string sessionId,
            string repositoryPath,
            DeploymentOptionalParameters deploymentOptionalParameters);

        Task StartStartRepositoryDrivesPerformanceTest(
            string sessionId,
            string repositoryPath,
            DeploymentOptionalParameters deploymentOptionalParameters);

        /// <summary>
        /// reinstallRequired and changeLoginCredentialsRequired are passed as strings, not bools,
        /// so callers must supply the string form the service expects.
        /// </summary>
        void InitializeDeploymentSession(
            string sessionId,
            string reinstallRequired,
            string changeLoginCredentialsRequired,
            O3ECredentials credentials);

        Task StartInitializeDeploymentSession(
            string sessionId,
            string reinstallRequired,
            string changeLoginCredentialsRequired,
            O3ECredentials credentials);

        void InitializeUpgradeSession(
            string sessionId,
            string serverId);

        Task StartInitializeUpgradeSession(
            string sessionId,
            string serverId);

        /// <summary>
        /// Uses the same sessionId and serverId pair as InitializeUpgradeSession.
        /// </summary>
        void UpgradeServer(
            string sessionId,
            string serverId);

        Task StartUpgradeServer(
            string sessionId,
            string serverId);
    }
}

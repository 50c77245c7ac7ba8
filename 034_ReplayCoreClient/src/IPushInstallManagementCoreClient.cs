/*
 * Defines the client contract for pushing agent installs to remote machines. It reads and writes
 * the push-install configuration, queries the deploy agent version and whether an installed
 * product must be removed, and submits a deployment. It also probes a MachineInfo for OS family,
 * agent service state, installed products and upgrade preconditions. Each call has a
 * Start-prefixed Task twin; only the configuration, deploy agent version and removal check have
 * ETag-cached forms.
 */
using System;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.WmiApi.Services;
using Replay.Core.Contracts.PushInstall;
using WCFClientBase;
using WCF = WCFClientBase;
using Microsoft.Http;

namespace Replay.Core.Client
{
    /// <summary>
    /// Push install management interface.
    /// </summary>
    public interface IPushInstallManagementCoreClient
    {
        void ResetConnection();
        void SetConfiguration(PushInstallServiceConfiguration configuration);
        System.Threading.Tasks.Task StartSetConfiguration(PushInstallServiceConfiguration configuration);
        PushInstallServiceConfiguration GetConfiguration();
        System.Threading.Tasks.Task<PushInstallServiceConfiguration> StartGetConfiguration();
        CachedResponse<PushInstallServiceConfiguration> CachedGetConfiguration(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<PushInstallServiceConfiguration>> StartCachedGetConfiguration(string knownETag);
        /// <summary>
        /// Returns a System.Version, so callers can compare versions with its comparison operators
        /// rather than as text.
        /// </summary>
        Version GetDeployAgentVersion();
        System.Threading.Tasks.Task<Version> StartGetDeployAgentVersion();
        CachedResponse<Version> CachedGetDeployAgentVersion(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Version>> StartCachedGetDeployAgentVersion(string knownETag);
        /// <summary>
        /// Both arguments are strings, and the cached form appends knownETag as a third string, so
        /// argument order must be kept exactly.
        /// </summary>
        bool IsRemoveAgentProductRequired(string removeProductId, string installedProductVersion);
        System.Threading.Tasks.Task<bool> StartIsRemoveAgentProductRequired(string removeProductId, string installedProductVersion);
        CachedResponse<bool> CachedIsRemoveAgentProductRequired(string removeProductId, string installedProductVersion, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsRemoveAgentProductRequired(string removeProductId, string installedProductVersion, string knownETag);
        /// <summary>
        /// Returns a single Guid for the deployment request rather than per-machine results.
        /// </summary>
        Guid DeployAgents(PushInstallRequest request);
        System.Threading.Tasks.Task<Guid> StartDeployAgents(PushInstallRequest request);
        /// <summary>
        /// ValidateMachine and GetMachineOS share an identical signature and return type but are
        /// separate calls.
        /// </summary>
        OperatingSystemFamily ValidateMachine(MachineInfo machine);
        System.Threading.Tasks.Task<OperatingSystemFamily> StartValidateMachine(MachineInfo machine);
        OperatingSystemFamily GetMachineOS(MachineInfo machine);
        System.Threading.Tasks.Task<OperatingSystemFamily> StartGetMachineOS(MachineInfo machine);
        State GetAgentServiceState(MachineInfo machine);
        System.Threading.Tasks.Task<State> StartGetAgentServiceState(MachineInfo machine);
        ProductInfoCollection GetInstalledProducts(MachineInfo machine);
        System.Threading.Tasks.Task<ProductInfoCollection> StartGetInstalledProducts(MachineInfo machine);
        UpgradePreconditions GetUpgradePreconditions(MachineInfo machine);
        System.Threading.Tasks.Task<UpgradePreconditions> StartGetUpgradePreconditions(MachineInfo machine);
        /// <summary>
        /// Despite its name, this is the blocking call; its Task twin is StartStartAgentService.
        /// </summary>
        void StartAgentService(MachineInfo machine);
        System.Threading.Tasks.Task StartStartAgentService(MachineInfo machine);
    }
}

/*
 * Declares the core service behind push install, configured through
 * PushInstallServiceConfiguration. It exposes the image paths and the agent version to deploy, and
 * it starts deployments with a cancellation token, returning a job Guid. Progress is recorded per
 * job as a DeployStatus and reported as a JobStatus. The service also carries the machine checks
 * that the management contract offers, and DetermineLatestAvailableVersion yields a version for
 * each operating system family.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Common.Contracts.WmiApi.Services;
using Replay.ServiceHost.Contracts.Services;
using System.Threading;
using Replay.Reporting.Contracts;

namespace Replay.Core.Contracts.PushInstall
{
    public interface IPushInstallService : IConfigurableService<PushInstallServiceConfiguration>
    {
        string AgentImagePath { get; }
        string PushInstallImagePath { get; }
        Version DeployAgentVersion { get; }
        PushInstallServiceConfiguration Configuration { get; set; }
        void SetInstallationProgress(Guid jobId, DeployStatus status);
        bool IsRemoveAgentProductRequired(string removeProductId, Version installedProductVersion);
        Guid DeployAgents(PushInstallRequest request, CancellationToken cancellationToken);
        OperatingSystemFamily ValidateMachine(MachineInfo machine);
        OperatingSystemFamily GetMachineOS(MachineInfo machine);
        /// <summary>
        /// Returns a JobStatus, whereas the web contract's GetInstallationStatus returns an int.
        /// </summary>
        JobStatus GetInstallationStatus(Guid jobId);
        IEnumerable<ProductInfo> GetInstalledProducts(MachineInfo machine);
        UpgradePreconditions GetUpgradePreconditions(MachineInfo machine);
        void StartAgentService(MachineInfo machine);
        Version DetermineLatestAvailableVersion(OperatingSystemFamily operatingSystemFamily);
    }
}

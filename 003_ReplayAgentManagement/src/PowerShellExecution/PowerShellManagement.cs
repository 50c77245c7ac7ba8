/*
 * Runs a named PowerShell script on the agent for a remote management caller, passing the
 * request's parameters to the execution service as a dictionary. The host's shutdown token is read
 * once at construction and passed with every run, so the execution service can see when the host
 * is shutting down.
 */
namespace Replay.Agent.Management.PowerShellExecution
{
    using System.ServiceModel;
    using System.Threading;

    using Replay.Agent.Contracts.PowerShellExecution;
    using Replay.Common.Management.Authentication;
    using Replay.Common.Contracts.Authentication;
    using Replay.Common.Contracts.PowerShellExecution;
    using Replay.ServiceHost.Contracts.Hosting;
    using Replay.ServiceHost.Contracts.Services;

    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    public class PowerShellManagement : NtlmOrCertificateAuthenticatedService, IPowerShellManagement, IManagementService
    {
        private readonly IPowerShellExecutionService _powerShellExecutionService;
        private readonly CancellationToken _shutdownCancellationToken;

        public PowerShellManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            IPowerShellExecutionService powerShellExecutionService,
            IServicesContainer servicesContainer) : base(clientCertificateAuthenticator)
        {
            _powerShellExecutionService = powerShellExecutionService;
            // Only the token is kept, not the container, and it is read here once rather than on
            // each call.
            _shutdownCancellationToken = servicesContainer.ShutdownCancellationToken;
        }

        public void RunPowerShellScriptFromFile(RunPowerShellScriptRequest request)
        {
            _powerShellExecutionService.RunPowerShellScriptFromFile(
                request.ScriptName, request.ScriptParameters.ToDictionary(), _shutdownCancellationToken);
        }
    }
}

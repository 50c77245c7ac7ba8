/*
 * Exposes the agent's settings to a management caller, reading them from and writing them to the
 * injected settings service with no change or check here.
 */
namespace Replay.Agent.Management.Settings
{
    using System.ServiceModel;

    using Replay.Agent.Contracts.Settings;
    using Replay.Common.Management.Authentication;
    using Replay.Common.Contracts.Authentication;
    using Replay.ServiceHost.Contracts.Hosting;

    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    public class AgentSettingsManagement : NtlmOrCertificateAuthenticatedService, IAgentSettingsManagement, IManagementService
    {
        private readonly IAgentSettingsService _agentSettingsService;

        public AgentSettingsManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            IAgentSettingsService agentSettingsService) : base(clientCertificateAuthenticator)
        {
            _agentSettingsService = agentSettingsService;
        }

        public AgentSettings GetAgentSettings()
        {
            // Returns the service's configuration object as it is. Reads and writes on this single
            // instance run one at a time under single concurrency.
            return _agentSettingsService.ReadConfiguration();
        }

        public void SetAgentSettings(AgentSettings agentSettings)
        {
            _agentSettingsService.WriteConfiguration(agentSettings);
        }
    }
}

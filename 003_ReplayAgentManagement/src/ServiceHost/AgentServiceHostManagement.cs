using Replay.Agent.Contracts.ServiceHost;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.ServiceHost;
using Replay.Common.Management.Authentication;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.ServiceHost
{
    /// <summary>
    /// The agent's service host service: a port change moves the host that serves the agent's API.
    /// </summary>
    public class AgentServiceHostManagement : NtlmOrCertificateAuthenticatedService, IAgentServiceHostManagement, IManagementService
    {
        private readonly IServiceHost _serviceHost;

        public AgentServiceHostManagement(IClientCertificateAuthenticator clientCertificateAuthenticator, IServiceHost serviceHost)
            : base(clientCertificateAuthenticator)
        {
            _serviceHost = serviceHost;
        }

        public void ChangePort(AgentPortChangeRequest portChangeRequest)
        {
            _serviceHost.BindToPort((int)portChangeRequest.NewPortNumber);
        }
    }
}

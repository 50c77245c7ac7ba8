using System;
using Replay.Agent.Contracts.Pairing;
using Replay.Common.Contracts.ApplicationId;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Pairing;
using Replay.Common.Management.Authentication;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Pairing
{
    /// <summary>
    /// The agent's pairing service: pairing calls go to the pair service, and a connection check
    /// answers with the agent's own id.
    /// </summary>
    public class AgentPairManagement : NtlmOrCertificateAuthenticatedService, IAgentPairManagement, IManagementService
    {
        private readonly IAgentPairService _agentPairService;
        private readonly IApplicationIdService _applicationIdService;

        public AgentPairManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            IAgentPairService agentPairService,
            IApplicationIdService applicationIdService)
            : base(clientCertificateAuthenticator)
        {
            _agentPairService = agentPairService;
            _applicationIdService = applicationIdService;
        }

        public AgentPairingResult Pair(AgentPairingSettings agentPairingSettings)
        {
            return _agentPairService.Pair(agentPairingSettings);
        }

        public AgentPairingSettings GetPairingSettings()
        {
            return _agentPairService.GetPairingSettings();
        }

        public Guid VerifyConnect()
        {
            return _applicationIdService.CoreId;
        }

        public Guid VerifyConnectWithOptionalAuthentication(string useNtlmOnly)
        {
            return _applicationIdService.CoreId;
        }

        public void RemovePairing()
        {
            _agentPairService.RemovePairing();
        }
    }
}

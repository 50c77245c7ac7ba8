/*
 * Authenticates client certificates both before and after pairing. Once the pairing settings hold
 * a core thumbprint, only that thumbprint passes, and its certificate must also be found in
 * certificate storage. When no thumbprint is recorded yet, or the pairing service throws
 * AgentPairingMissingException, any thumbprint whose certificate is in storage passes.
 */
using System;
using System.Reflection;
using Replay.Agent.Contracts.Pairing;
using Replay.Common.Contracts.Authentication;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Authentication
{
    public class AgentPrePairingClientCertificateAuthenticator : IClientCertificateAuthenticator
    {
        private readonly IAgentPairService _agentPairService;
        private readonly ICertificateService _certificateService;

        public AgentPrePairingClientCertificateAuthenticator(IAgentPairService agentPairService, ICertificateService certificateService)
        {
            _agentPairService = agentPairService;
            _certificateService = certificateService;
        }

        public bool AuthenticateClientCertificate(IAuthenticationSchemeArgs requestArgs, Type serviceContract, MethodInfo methodInfo, params Object[] methodParameters)
        {
            try
            {
                var pairingSettings = _agentPairService.GetPairingSettings();
                // A null or empty stored thumbprint means pairing has not completed, so control
                // drops to the storage-only check below.
                if (!string.IsNullOrEmpty(pairingSettings.CoreClientCertificateThumbprint))
                {
                    return requestArgs.ClientCertificateThumbprint == pairingSettings.CoreClientCertificateThumbprint && _certificateService.GetCertificateByThumbprintFromStorage(requestArgs.ClientCertificateThumbprint) != null;
                }
            }
            catch (AgentPairingMissingException)
            {
            }

            return _certificateService.GetCertificateByThumbprintFromStorage(requestArgs.ClientCertificateThumbprint) != null;
        }
    }
}

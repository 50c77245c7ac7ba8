/*
 * Decides whether a request comes from the paired core by comparing the request's client
 * certificate thumbprint with the one stored in the agent's pairing settings. A match returns
 * true. A mismatch or absent settings returns false, with a warning logged unless
 * IsRecoveryConsole is set. An AgentPairingMissingException from the pairing service is logged and
 * rethrown to the caller.
 */
using System;
using System.Reflection;
using Replay.Agent.Contracts.Pairing;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Implementation.Utilities;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Logging;

namespace Replay.Agent.Management.Authentication
{
    public class AgentPairingClientCertificateAuthenticator : IClientCertificateAuthenticator
    {
        private readonly IAgentPairService _agentPairService;
        private readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public AgentPairingClientCertificateAuthenticator(IAgentPairService agentPairService)
        {
            _agentPairService = agentPairService;
        }

        public bool AuthenticateClientCertificate(IAuthenticationSchemeArgs requestArgs, Type serviceContract, MethodInfo methodInfo, params Object[] methodParameters)
        {
            try
            {
                var pairingSettings = _agentPairService.GetPairingSettings();
                // Null settings fall through to the false path instead of throwing. The ==
                // comparison is ordinal and case-sensitive, so the same thumbprint written in
                // different letter case does not match.
                if (pairingSettings != null && requestArgs.ClientCertificateThumbprint == pairingSettings.CoreClientCertificateThumbprint)
                {
                    _logger.Trace("Successfully authenticated request based on client certificate thumbprint '{0}' matching paired client certificate", requestArgs.ClientCertificateThumbprint);
                    return true;
                }

                if (!ConfigurationUtils.IsRecoveryConsole)
                {
                    _logger.Warn(
                        "Request client certificate thumbprint '{0}' does not match previously paired client certificate thumbprint '{1}'",
                        requestArgs.ClientCertificateThumbprint,
                        pairingSettings != null ? pairingSettings.CoreClientCertificateThumbprint : "(null)");
                }

                return false;
            }
            catch (AgentPairingMissingException)
            {
                _logger.Info("Authentication failed because there are no Pairing settings on Agent '{0}'", Environment.MachineName);
                // The exception is rethrown rather than turned into false, so the caller can tell
                // a missing pairing from a thumbprint mismatch.
                throw;
            }
        }
    }
}

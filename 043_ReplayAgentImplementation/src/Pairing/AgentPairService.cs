/*
 * Pairs this agent with a core and undoes that pairing, keeping the pairing settings as one named
 * configuration entry. Pair exchanges certificates, settles the agent id, stores the settings and
 * updates the shared O3E credentials. GetPairingSettings reads that entry back. RemovePairing uses
 * it to find the core certificate to remove, then deletes the entry and clears the WMI SQL server
 * cache.
 */
using System;
using Replay.Agent.Contracts.Pairing;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.ApplicationId;
using Replay.Common.Contracts.Pairing;
using Replay.Common.Contracts.Sql;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Configuration;

namespace Replay.Agent.Implementation.Pairing
{
    public class AgentPairService : Contracts.Pairing.IAgentPairService
    {
        /// <summary>
        /// Key that Pair writes, GetPairingSettings reads and RemovePairing deletes; settings
        /// stored under another key would no longer be found.
        /// </summary>
        public const string ConfigurationName = "AgentPairingSettings";
        private readonly ICertificateService _certificateService;
        private readonly IConfigurationService _configurationService;
        private readonly IApplicationIdService _agentIdService;
        private readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IWmiSqlServerProvider _wmiSqlServerProvider;
        private readonly IO3EServerCredentialsHolder _o3eServerCredentialsHolder;

        public AgentPairService(ICertificateService certificateService, IConfigurationService configurationService, 
            IApplicationIdService agentIdService, IWmiSqlServerProvider wmiSqlServerProvider, IO3EServerCredentialsHolder o3eServerCredentialsHolder)
        {
            _wmiSqlServerProvider = wmiSqlServerProvider;
            _o3eServerCredentialsHolder = o3eServerCredentialsHolder;
            _certificateService = certificateService;
            _configurationService = configurationService;
            _agentIdService = agentIdService;
        }

        /// <summary>
        /// Returns this agent's side of the exchange: host name, serialized client certificate,
        /// server thumbprint and the final agent id.
        /// </summary>
        public AgentPairingResult Pair(AgentPairingSettings agentPairingSettings)
        {
            _logger.Debug("Pairing with core '{0}'", agentPairingSettings.CoreName);

            var clientCertificate = _certificateService.GetClientCertificate();

            var result = new AgentPairingResult
            {
                AgentHostName = Environment.MachineName,
                SerializedClientCertificate = _certificateService.SerializeCertificate(clientCertificate),
                ServerCertificateThumbprint = _certificateService.GetServerCertificateThumbprint()
            };

            // The certificate sent in the incoming settings is deserialized and registered with
            // the server side of the certificate service.
            var certificate = _certificateService.DeserializeCertificate(agentPairingSettings.SerializedClientCertificate);
            _certificateService.AddClientCertificateToServer(certificate);

            // An empty AgentId keeps the current id and writes it into the settings, and any other
            // value replaces the local id. In both cases the id in use is in the settings before
            // they are stored and returned.
            if (agentPairingSettings.AgentId == Guid.Empty)
            {
                agentPairingSettings.AgentId = _agentIdService.CoreId;
            }
            else
            {
                _agentIdService.ChangeId(agentPairingSettings.AgentId);
            }

            // Stored only after the id is settled, so the persisted settings carry the effective
            // agent id.
            _configurationService.WriteSingleSetting(ConfigurationName, agentPairingSettings);

            // Port is copied onto OstPort. A pairing without credentials clears any that an
            // earlier pairing left in the holder.
            if (agentPairingSettings.O3ECredentials != null)
            {
                _o3eServerCredentialsHolder.O3EServerCredentials = new O3ECredentials
                {
                    Host = agentPairingSettings.O3ECredentials.Host,
                    Password = agentPairingSettings.O3ECredentials.Password,
                    OstPort = agentPairingSettings.O3ECredentials.Port,
                    User = agentPairingSettings.O3ECredentials.User
                };
            }
            else
            {
                _o3eServerCredentialsHolder.O3EServerCredentials = null;
            }

            result.AgentId = agentPairingSettings.AgentId;

            _logger.Info("Successfully paired with core '{0}'.", agentPairingSettings.CoreName);
            return result;
        }

        public AgentPairingSettings GetPairingSettings()
        {
            // A NullReferenceException from the read is turned into AgentPairingMissingException,
            // which is how a missing pairing reaches callers.
            try
            {
                return _configurationService.ReadSingleSetting<AgentPairingSettings>(ConfigurationName);
            }
            catch (NullReferenceException)
            {
                throw new AgentPairingMissingException();
            }
        }

        public void RemovePairing()
        {
            // If GetPairingSettings throws, nothing below runs. The null check covers a read that
            // returns null instead.
            var pairingSettings = GetPairingSettings();
            if (pairingSettings != null)
            {
                _logger.Info("Removing pairing with Core '{0}'.", pairingSettings.CoreName);

                if (!string.IsNullOrEmpty(pairingSettings.CoreClientCertificateThumbprint))
                {
                    // A failed certificate removal is only logged as a warning, so the setting is
                    // still deleted and the cache still cleared.
                    try
                    {
                        _certificateService.RemoveCertificateByThumbprint(pairingSettings.CoreClientCertificateThumbprint);
                    }
                    catch (Exception e)
                    {
                        _logger.WarnException(e, "Unable to remove core client certificate from the local storage");
                    }
                }
            }

            _configurationService.DeleteSingleSetting(ConfigurationName);
            _wmiSqlServerProvider.ClearCache();
            _logger.Info("Pairing removed.");
        }
    }
}

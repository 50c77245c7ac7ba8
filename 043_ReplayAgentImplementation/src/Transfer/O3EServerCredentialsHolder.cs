/*
 * Reads and writes storage server credentials kept in the AgentTransferSettings configuration
 * entry, converting between the stored form, whose port field is Port, and O3ECredentials, whose
 * port field is OstPort. Each get and each set reads the setting again, falling back to a new
 * default AgentTransferSettings when none is stored.
 */
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Transfer;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Configuration;

namespace Replay.Agent.Implementation.Transfer
{
    public class O3EServerCredentialsHolder : IO3EServerCredentialsHolder
    {
        private const string ConfigurationName = "AgentTransferSettings";
        private readonly IConfigurationService _configurationService;

        public O3EServerCredentialsHolder(IConfigurationService configurationService)
        {
            _configurationService = configurationService;
        }

        public O3ECredentials O3EServerCredentials
        {
            get
            {
                // Each read builds a new O3ECredentials, so changes to the returned object are not
                // saved unless it is assigned back through the setter.
                CommonO3ECredentials commonO3ECredentials =
                _configurationService.ReadSingleSettingOrDefault(ConfigurationName, () => new AgentTransferSettings())
                    .O3ECredentials;

                // A missing credentials section gives null rather than an object with empty
                // fields.
                if (commonO3ECredentials == null)
                    return null;

                return new O3ECredentials
                {
                    Host = commonO3ECredentials.Host,
                    Password = commonO3ECredentials.Password,
                    OstPort = commonO3ECredentials.Port,
                    User = commonO3ECredentials.User
                };
            }

            set
            {
                // Both branches read the whole settings object, replace only its credentials and
                // write it back, so the entry's other settings are kept. Assigning null stores the
                // entry with its credentials cleared.
                if (value != null)
                {
                    AgentTransferSettings agentTransferSettings =
                        _configurationService.ReadSingleSettingOrDefault(ConfigurationName, () => new AgentTransferSettings());

                    agentTransferSettings.O3ECredentials = new CommonO3ECredentials
                    {
                        Host = value.Host,
                        Password = value.Password,
                        Port = value.OstPort,
                        User = value.User
                    };

                    _configurationService.WriteSingleSetting(ConfigurationName, agentTransferSettings);
                }
                else
                {
                    AgentTransferSettings agentTransferSettings =
                        _configurationService.ReadSingleSettingOrDefault(ConfigurationName, () => new AgentTransferSettings());

                    agentTransferSettings.O3ECredentials = null;

                    _configurationService.WriteSingleSetting(ConfigurationName, agentTransferSettings);
                }
            }
        }
    }
}

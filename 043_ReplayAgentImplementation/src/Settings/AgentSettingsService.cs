/*
 * Exposes agent settings as a configurable service and, once at construction, keeps the service
 * host's base address in step with the machine's current name. InvalidateSettings compares the
 * machine name with the configured host name in punycode form. When they differ, it rewrites the
 * base address with the same port and the new name. Later configuration changes are not acted on,
 * because ApplyConfiguration does nothing.
 */
using System;
using System.Globalization;

using Replay.Agent.Contracts.Settings;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Implementation.Services;

namespace Replay.Agent.Implementation.Settings
{
    /// <summary>
    /// <see cref="IAgentSettingsService"/> implementation.
    /// </summary>
    public class AgentSettingsService : ConfigurableService<AgentSettings>, IAgentSettingsService
    {
        #region Public fields

        /// <summary>
        /// Represents service name as it is keyed in service host configuration xml file.
        /// </summary>
        public const string ServiceConfigurationName = "AgentSettings";

        #endregion

        #region Private fields

        private const string ComputerNameLiteral = "ComputerName";
        private const string RegistryActiveComputerNamePath = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\ComputerName\ActiveComputerName";

        private readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IServiceHost _serviceHost;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="AgentSettingsService"/>.
        /// </summary>
        /// <param name="configurationService">Configuration service.</param>
        /// <param name="serviceHost">Service host.</param>
        public AgentSettingsService(IConfigurationService configurationService, IServiceHost serviceHost)
            : base(configurationService, ServiceConfigurationName, true)
        {
            // The host must be stored before InvalidateSettings runs, because that method reads
            // its configuration; failures there are swallowed, so construction does not fail on
            // them.
            _serviceHost = serviceHost;
            InvalidateSettings();
        }

        #endregion

        #region Private methods

        protected override void ApplyConfiguration(AgentSettings oldConfiguration, AgentSettings newConfiguration)
        {
        }

        /// <summary>
        /// Invalidates the agent's settings.
        /// </summary>
        private void InvalidateSettings()
        {
            try
            {
                var computerName = Environment.MachineName;
                _logger.Trace("Got settings from registry: active computer name - {0}", computerName);

                var config = _serviceHost.Configuration;
                // HostName is converted to ASCII punycode so that a non-ASCII configured name
                // matches its encoded form, and case is ignored, so MachineName AGENT01 against
                // host name agent01 changes nothing; an empty machine name skips the update.
                if (!string.IsNullOrEmpty(computerName) && string.Compare(computerName, ToPunycodeString(config.HostName), StringComparison.OrdinalIgnoreCase) != 0)
                {
                    // Keeps the configured port, replaces only the host part with the machine
                    // name, then writes the configuration back through the setter.
                    config.AssignServiceBaseAddress(config.Port, computerName);
                    _serviceHost.Configuration = config;

                    _logger.Debug("Service host base address has been set to '{0}' due to computer name change", config.ServiceBaseAddress);
                }
            }
            catch (Exception ex)
            {
                // Any error, including one GetAscii raises for a null or invalid host name, is
                // logged at debug level and leaves the configuration as it was.
                _logger.DebugException(ex, "Error during refresh of agent settings");
            }
        }

        /// <summary>
        /// Returns the given string in punycode encoding.
        /// </summary>
        /// <param name="str">String to encode in punycode.</param>
        /// <returns>Punycode-encoded string.</returns>
        private static string ToPunycodeString(string str)
        {
            return new IdnMapping().GetAscii(str);
        }
        #endregion
    }
}

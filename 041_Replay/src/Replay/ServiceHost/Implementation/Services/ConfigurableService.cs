using System;
using System.Runtime.Serialization;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Services;
using Replay.ServiceHost.Implementation.Configuration;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Services
{
    /// <summary>
    /// A service with a configuration, typically stored in config but can be a file or other method.
    /// </summary>
    /// <remarks>
    /// Child classes should provide the custom configuration as a template argument.
    /// </remarks>
    public abstract class ConfigurableService<TConfig> : BaseService, IConfigurableService<TConfig> where TConfig : class, new()
    {
        #region private
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IConfigurationService _configurationService;
        private readonly String _configurationName;
        private readonly Boolean _persistDefaultConfiguration;

        // Current thread-safe configuration object (changes only through IConfigurable interface).
        private TConfig _currentConfiguration;
        #endregion

        /// <param name="configurationService">Service configuration namespace.</param>
        /// <param name="configurationName">Configuration name for this service.</param>
        /// <param name="persistDefaultConfiguration">Forces default config values to be always present in configuration under configurationName.</param>
        protected ConfigurableService(IConfigurationService configurationService, String configurationName, Boolean persistDefaultConfiguration)
        {
            _configurationService = configurationService;
            _configurationName = configurationName;
            _persistDefaultConfiguration = persistDefaultConfiguration;
        }

        public String ConfigurationName => _configurationName;

        public Type ConfigurationType => typeof(TConfig);

        #region protected
        /// <summary>
        /// Mutable configuration object.
        /// </summary>
        protected TConfig CurrentConfiguration => _currentConfiguration;

        /// <summary>
        /// Configuration service to be used to read and write configuration.
        /// </summary>
        protected IConfigurationService ConfigurationService => _configurationService;

        /// <summary>
        /// Invoked when this service is initializing and when configuration is updated.
        /// </summary>
        protected abstract void ApplyConfiguration(TConfig oldConfiguration, TConfig newConfiguration);
        #endregion

        #region BaseService
        /// <summary>
        /// The change callback is off while the first configuration is read and applied, and is
        /// registered again when the scope ends.
        /// </summary>
        public override void Initialize()
        {
            using (InternalReconfiguringMode())
            {
                base.Initialize();
                _currentConfiguration = ReadConfiguration();
                // NOTE: Invalid configuration read will still invoke ApplyConfiguration with NULL configuration to allow setting default values.
                ValidateConfiguration(_currentConfiguration, OnInvalidConfigurationRead);
                ApplyConfigurationInternal(null, _currentConfiguration);
            }
        }
        #endregion

        #region IConfigurable
        Object IConfigurableService.ReadConfiguration()
        {
            return ReadConfiguration();
        }

        void IConfigurableService.WriteConfiguration(Object configuration)
        {
            WriteConfiguration((TConfig)configuration);
        }

        /// <summary>
        /// Reads this service's configuration from configuration store.
        /// </summary>
        /// <returns>Newly created configuration object.</returns>
        public virtual TConfig ReadConfiguration()
        {
            TConfig result;
            // If the setting is missing, a default is built. When persisting, it is re-read under
            // the writer before writing, so a value another writer stored in between is kept.
            if (!_configurationService.TryReadSingleSetting(_configurationName, out result))
            {
                if (_persistDefaultConfiguration)
                {
                    using (var writer = _configurationService.GetWriter())
                    {
                        if (!writer.TryReadSetting(_configurationName, out result))
                        {
                            result = CreateAndValidateDefaultConfiguration();

                            writer.WriteSetting(_configurationName, result);
                            writer.CommitChanges();
                        }
                    }
                }
                else
                {
                    result = CreateAndValidateDefaultConfiguration();
                }
            }

            return result;
        }

        /// <summary>
        /// Writes new configuration for this service.
        /// </summary>
        /// <param name="config">Configuration to write.</param>
        public virtual void WriteConfiguration(TConfig config)
        {
            // An invalid configuration is only logged by default and is still written. Override
            // OnInvalidConfigurationWrite to reject it.
            ValidateConfiguration(config, OnInvalidConfigurationWrite);

            TConfig oldConfiguration = _currentConfiguration;
            // The field is set before the store write. The change callback compares by reference,
            // so the write's own notification does not apply it a second time. A failed write
            // restores the old object.
            _currentConfiguration = config;
            try
            {
                _configurationService.WriteSingleSetting(_configurationName, config);
            }
            catch
            {
                _currentConfiguration = oldConfiguration;

                throw;
            }
        }

        /// <summary>
        /// Only removes the stored value. The in-memory configuration and applied state stay as
        /// they are.
        /// </summary>
        public virtual void ResetConfiguration()
        {
            _configurationService.DeleteSingleSetting(ConfigurationName);
        }
        #endregion

        #region IBackupableService
        public virtual void SaveConfiguration(IServicesConfigurationBackupContainer servicesConfigurationBackupContainer)
        {
            var conf = this.ReadConfiguration();
            servicesConfigurationBackupContainer.WriteConfiguration(conf);
        }

        public virtual void RestoreConfiguration(IServicesConfigurationBackupContainer servicesConfigurationBackupContainer)
        {
            // A backup without this service's configuration restores defaults, not nothing.
            var conf = servicesConfigurationBackupContainer.ReadConfiguration<TConfig>();
            if (conf == null)
            {
                conf = CreateDefaultConfiguration();
            }

            // The callback is suspended so the restored value is applied exactly once, here, with
            // the prior stored value as old.
            using (InternalReconfiguringMode())
            {
                TConfig oldConfig;
                // For RC there is no prior configuration so we should not fail here if nothing is configured.
                if (!_configurationService.TryReadSingleSetting(_configurationName, out oldConfig))
                {
                    oldConfig = null;
                }

                WriteConfiguration(conf);
                ApplyConfigurationInternal(oldConfig, conf);
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region Configuration Factory methods
        /// <summary>
        /// Creates default service configuration when configuration in configuration service is missing or invalid.
        /// </summary>
        /// <returns>New configuration instance.</returns>
        protected virtual TConfig CreateDefaultConfiguration()
        {
            return new TConfig();
        }

        private TConfig CreateAndValidateDefaultConfiguration()
        {
            var result = CreateDefaultConfiguration();

            ValidateConfiguration(result, OnInvalidConfigurationRead);

            return result;
        }
        #endregion

        #region Configuration change events invocation
        private readonly Object _configurationChangeLock = new Object();

        /// <summary>
        /// Unregisters now and returns a disposable that registers again. Disposing it more than
        /// once registers more than once.
        /// </summary>
        private IDisposable InternalReconfiguringMode()
        {
            UnregisterConfigurationChangeCallback();
            return System.Reactive.Disposables.Disposable.Create(RegisterConfigurationChangeCallback);
        }

        private void RegisterConfigurationChangeCallback()
        {
            _configurationService.RegisterCallback<TConfig>(OnConfigurationChanged);
        }

        private void UnregisterConfigurationChangeCallback()
        {
            _configurationService.UnregisterCallback<TConfig>(OnConfigurationChanged);
        }

        private void ApplyConfigurationInternal(TConfig oldConfiguration, TConfig newConfiguration)
        {
            // This lock is here to prevent applying old values after new ones were applied by different threads. 
            // It does not prevent old values to be read before the new values were stored, then old values would be applied by one thread AFTER new ones were applied by other thread.
            lock (_configurationChangeLock)
            {
                ApplyConfiguration(oldConfiguration, newConfiguration);
            }
        }

        private void OnConfigurationChanged(ConfigurationChange<TConfig> change)
        {
            // No atomic compare-exchange with this architecture and C#, we have to be careful not to worry ApplyConfigurationInternal.
            if (change.Name == ConfigurationName && !ReferenceEquals(_currentConfiguration, change.NewValue))
            {
                _currentConfiguration = change.NewValue;
                ApplyConfigurationInternal(change.OldValue, change.NewValue);
            }
        }
        #endregion

        #region Configuration value checking
        /// <summary>
        /// Tries to check config value, if exception occurs, call given action.
        /// </summary>
        /// <param name="config">Configuration to check.</param>
        /// <param name="invalidConfigurationHandler">Action to call if config is invalid.</param>
        protected void ValidateConfiguration(TConfig config, Action<TConfig, InvalidConfigurationException> invalidConfigurationHandler)
        {
            try
            {
                CheckConfigurationIsValid(config);
            }
            catch (InvalidConfigurationException e)
            {
                invalidConfigurationHandler(config, e);
            }
        }

        /// <summary>
        /// Allows child classes to implement checks for configuration values (mostly for ensuring it has no NULL or empty value).
        /// </summary>
        /// <param name="config">Configuration object to check.</param>
        /// <exception cref="InvalidConfigurationException">This method is responsible for throwing this exception if there are some issues with the configuration.</exception>
        protected virtual void CheckConfigurationIsValid(TConfig config)
        {
            if (config == null)
            {
                throw new InvalidConfigurationException(new ArgumentNullException(nameof(config)));
            }
        }

        /// <summary>
        /// Default handling only traces. Override to throw if a bad stored configuration must stop
        /// startup.
        /// </summary>
        protected virtual void OnInvalidConfigurationRead(TConfig config, InvalidConfigurationException exception)
        {
            // Should be ok not to log as an error, as software should manage reinitialization on its own in this case.
            // We expect this on fresh installed systems until configuration is set from the Management Console.
            _logger.TraceException(exception, exception.Message);
        }

        protected virtual void OnInvalidConfigurationWrite(TConfig config, InvalidConfigurationException exception)
        {
            // Only managment services shout at you if you pass invalid configuration in.
            _logger.TraceException(exception, exception.Message);
        }
        #endregion
    }

    /// <summary>
    /// Exception for invalid configuration passed to service (or it could not be read from configuration).
    /// </summary>
    [Serializable]
    public class InvalidConfigurationException : ArgumentException
    {
        public InvalidConfigurationException()
            : base(ServiceHostImplementationLocalization.InvalidConfiguration)
        {
        }

        public InvalidConfigurationException(string message)
            : base(message)
        {
        }

        public InvalidConfigurationException(string message, string paramName)
            : base(message, paramName)
        {
        }

        /// <summary>
        /// The message is appended to the localized prefix, with no separator added.
        /// </summary>
        public InvalidConfigurationException(string message, Exception innerException)
            : base(ServiceHostImplementationLocalization.InvalidConfiguration + message, innerException)
        {
        }

        public InvalidConfigurationException(Exception innerException)
            : base(ServiceHostImplementationLocalization.InvalidConfiguration, innerException)
        {
        }

        protected InvalidConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

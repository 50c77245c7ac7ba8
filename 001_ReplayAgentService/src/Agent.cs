/*
 * Manages the agent's lifetime. A static helper can switch off performance logging rules before
 * startup, and a static property counts missing certificates. The instance methods Start, Stop and
 * Dispose drive a services container taken from the IoC container. Start must run before Stop,
 * because Stop uses the services container and the white-labeling service, and only Start assigns
 * them. Dispose releases the services container once and ignores later calls.
 */
using System;
using System.Configuration;
using Replay.Agent.Contracts.Settings;
using Replay.Common.Contracts.PowerShellExecution;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Storage;
using Replay.Common.Ioc;
using Replay.Common.WhiteLabeling.Contracts;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Agent.Service
{
    public class Agent : IDisposable
    {
        private IServicesContainer _servicesContainer;
        private IWhiteLabelingService _whiteLabelingService;
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private bool _disposed;

        /// <summary>
        /// Reads the agent settings through the container. Only when DisablePerformanceLogging is
        /// true does it split the PerformanceLoggerRules app setting on commas and disable each
        /// named rule. A missing setting leaves logging as it is. StringSplitOptions.None keeps
        /// empty entries, so "a,,b" passes three names, one of them empty.
        /// </summary>
        public static void InitializeLoggerService()
        {
            var settings = Container.Current.Resolve<IAgentSettingsService>().ReadConfiguration();
            if (settings.DisablePerformanceLogging == true)
            {
                const string configKey = "PerformanceLoggerRules";
                var loggerRules = ConfigurationManager.AppSettings.Get(configKey);
                const string rulesSeparator = ",";
                if (loggerRules != null)
                {
                    LoggerFactory.DisableRules(loggerRules.Split(new[] { rulesSeparator }, StringSplitOptions.None));
                }
            }
        }

        /// <summary>
        /// Gives 0 to 2: one for a missing server certificate and one for a missing client
        /// certificate. For example, server present and client missing gives 0 + 1 = 1.
        /// </summary>
        public static int CertificatesToCreate
        {
            get
            {
                var certificateService = Container.Current.Resolve<ICertificateService>();
                return (certificateService.ServerCertificateExists ? 0 : 1) + (certificateService.ClientCertificateExists ? 0 : 1);
            }
        }

        public void Start()
        {
            var storageServiceFactory = Container.Current.Resolve<IStorageServiceFactory>();
            // Registers the factory-made storage service as a named instance before anything else
            // is resolved, so later resolutions of IStorageService can get this instance.
            Container.Current.RegisterComponentInstance("storageService", typeof(IStorageService), storageServiceFactory.Create(true));

            _servicesContainer = Container.Current.Resolve<IServicesContainer>();
            _whiteLabelingService = Container.Current.Resolve<IWhiteLabelingService>();
            var powerShellExecutionService = Container.Current.Resolve<IPowerShellExecutionService>();

            // Starts the hosted services before the certificate and script steps. The script call
            // below is given this container's shutdown cancellation token.
            _servicesContainer.Start();

            // The returned certificate is discarded; the call is made only for its side effects.
            Container.Current.Resolve<ICertificateService>().GetClientCertificate();

            powerShellExecutionService.RunPowerShellScriptOnExportedVM(ScriptName.VirtualBoxAdditionsInstaller, null, true, _servicesContainer.ShutdownCancellationToken);

            _logger.Info("{0} started", _whiteLabelingService.WhiteLabelingInfo.AgentProductName);
        }

        public void Stop()
        {
            _servicesContainer.Stop();
            _logger.Info("{0} stopped", _whiteLabelingService.WhiteLabelingInfo.AgentProductName);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does work only on the managed path. A call with disposing false, or any call after the
        /// first, does nothing. The container reference is cleared after disposal.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                if (_servicesContainer != null)
                {
                    _servicesContainer.Dispose();
                    _servicesContainer = null;
                }

                _disposed = true;
            }
        }
    }
}

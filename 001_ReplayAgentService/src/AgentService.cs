/*
 * Hosts the agent as a service. The constructor names the service from white-labeling info.
 * OnStart reports status, writes event log entries, asks for extra start time, and builds and
 * starts an Agent. OnStop stops the agent and reports stopped whether or not that succeeds.
 * Pre-shutdown is handled on a worker task: it marks the service as shutting down, runs OnStop in
 * its own task and keeps requesting time until the stop ends or the configured shutdown timeout
 * passes. OnStop and Dispose both use the status reporter that OnStart creates.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Settings;
using Replay.Common.Implementation.LogExtension;
using Replay.Common.Implementation.ServiceExtension;
using Replay.Common.Implementation.Services;
using Replay.Common.WhiteLabeling.Implementation;
using Replay.Logging;

namespace Replay.Agent.Service
{
    public class AgentService : ExtendedServiceBase
    {
        private Agent _agent;

        private IServiceStatusReporter _serviceStatusReporter;
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private const int AdditionalWaitTimeInMs = 25000;

        private IContainer components;

        /// <summary>
        /// Event IDs written with each event log entry, so starting, started, stopping, stopped and
        /// error entries can be told apart.
        /// </summary>
        private enum AgentServiceEventId
        {
            AgentStarting = 1,
            AgentStarted = 2,
            AgentStopping = 3,
            AgentStopped = 4,
            AgentError = 100
        }

        /// <summary>
        /// InitializeComponent sets a default service name first. That name is then replaced by the
        /// white-labeled agent service name, which is read through the XML configuration reader.
        /// </summary>
        public AgentService()
        {
            this.InitializeComponent();
            var whiteLabelingConfig = new WhiteLabelingConfigurationSearcher();
            var xmlConfigurationReader = new XmlConfigurationReader();
            var whiteLabelingInfoConverter = new WhiteLabelingInfoConverter();
            var whiteLabelingService = new WhiteLabelingService(xmlConfigurationReader, whiteLabelingConfig, whiteLabelingInfoConverter);
            ServiceName = whiteLabelingService.WhiteLabelingInfo.AgentServiceName;
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                var serviceStatusReporterFactory = new ServiceStatusReporterFactory();
                // The reporter is tied to this service's handle and kept in a field for OnStop and
                // Dispose.
                _serviceStatusReporter = serviceStatusReporterFactory.Create(ServiceHandle);
                _serviceStatusReporter.OnServiceStarting();

                try
                {
                    // A failure here is only logged at debug level, and startup continues.
                    this.EnablePreShutdownControl();
                }
                catch (Exception exc)
                {
                    _logger.DebugException(exc, "Failed to enable pre-shutdown command control.");
                }

                this.EventLog.SafeWriteEntry("The Agent service is starting.", EventLogEntryType.Information, (int)AgentServiceEventId.AgentStarting);
                const int additionalWaitTimeInMs = 250000;
                // Requests 250000 ms, about four minutes, before the logger setup and Agent.Start.
                // Those steps resolve services, start the services container and run a script.
                this.RequestAdditionalTime(additionalWaitTimeInMs);

                Agent.InitializeLoggerService();

                _agent = new Agent();
                _agent.Start();
            }
            catch (Exception exc)
            {
                // On any start failure the error goes to both the event log and the logger. The
                // reporter is told the service stopped if it was created; it stays null when the
                // factory call itself threw. The exception is then rethrown so the host sees the
                // failed start.
                var msg = string.Format(CultureInfo.InvariantCulture, "Error while trying to start Agent service:\n{0}", exc);
                this.EventLog.SafeWriteEntry(msg, EventLogEntryType.Error, (int)AgentServiceEventId.AgentError);
                _logger.ErrorException(exc, "Caught exception during service start.");

                if (_serviceStatusReporter != null)
                {
                    _serviceStatusReporter.OnServiceStopped();
                }

                throw;
            }

            // Reached only when Agent.Start returned without an exception.
            _serviceStatusReporter.OnServiceStarted();
            this.EventLog.SafeWriteEntry("The Agent service has started.", EventLogEntryType.Information, (int)AgentServiceEventId.AgentStarted);
        }

        protected override void OnStop()
        {
            this.EventLog.SafeWriteEntry("The Agent service is stopping.", EventLogEntryType.Information, (int)AgentServiceEventId.AgentStopping);
            _serviceStatusReporter.OnServiceStopping();
            try
            {
                // If stopping throws, the error is logged and rethrown, but the finally block
                // still writes the stopped entry and reports stopped.
                _agent.Stop();
            }
            catch (Exception exc)
            {
                var msg = string.Format(CultureInfo.InvariantCulture, "Error while trying to stop Agent service:\n{0}", exc);
                this.EventLog.SafeWriteEntry(msg, EventLogEntryType.Error, (int)AgentServiceEventId.AgentError);
                _logger.ErrorException(exc, "Caught exception during service stop");
                throw;
            }
            finally
            {
                this.EventLog.SafeWriteEntry("The Agent service has stopped.", EventLogEntryType.Information, (int)AgentServiceEventId.AgentStopped);
                _serviceStatusReporter.OnServiceStopped();
            }
        }

        /// <summary>
        /// Disposes the designer components, the agent and the status reporter, each only when
        /// disposing is true and the object exists. The reporter field is cleared so a repeat call
        /// skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing && _agent != null)
            {
                _agent.Dispose();
            }

            if (disposing && _serviceStatusReporter != null)
            {
                _serviceStatusReporter.Dispose();
                _serviceStatusReporter = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns at once while the stop runs on a thread-pool task. The continuation runs only
        /// when that task faults, and it logs the task's exception.
        /// </summary>
        protected override void OnPreShutdown()
        {
            _logger.Debug("Handling pre-shutdown command...");

            // Using Factory for console kill protection
            Task.Factory.StartNew(StopServiceOnShutdown)
                .ContinueWith(stopTask =>
                {
                    _logger.DebugException(stopTask.Exception, "Pre-shutdown task is terminated due to an error.");
                }, TaskContinuationOptions.OnlyOnFaulted);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoLog = false;
            // 
            // WindowsService
            // 
            this.ServiceName = "AppRecoveryAgent";
        }
        #endregion

        /// <summary>
        /// Polls the stop task every StatusUpdateInterval. Each poll that times out while still
        /// within ShutdownTimeout of programStart requests RequestTimeOnStatusUpdate more time from
        /// the service manager. Once the timeout passes, the loop ends and this method logs
        /// completion whether or not the stop task has finished.
        /// </summary>
        private void StopServiceOnShutdown()
        {
            _logger.Debug("Stopping service from worker thread");
            SetServiceState(ExtendedServiceBaseCodes.ServiceShuttingDown);

            // Exceptions from OnStop stay inside this task. Wait rethrows them as an
            // AggregateException, which faults this method's task and triggers the continuation
            // set up in OnPreShutdown.
            var stopServiceTask = Task.Factory.StartNew(OnStop);
            //Cache it here to persist the difference in DateTime.Now between calls
            var programStart = DateTime.Now;
            var agentSettings = Common.Ioc.Container.Current.Resolve<IAgentSettingsService>().ReadConfiguration();
            
            // Keeps asking for more time until the stop task has finished or the configured
            // ShutdownTimeout since start has passed; e.g. a 10 s stop under a 60 s timeout
            // waits only about 10 s.
            while (!stopServiceTask.Wait(StatusUpdateInterval) && DateTime.Now < programStart + agentSettings.ShutdownTimeout)
            {
                RequestAdditionalTime((int)RequestTimeOnStatusUpdate.TotalMilliseconds);
            }

            _logger.Debug("Pre-shutdown command has been handled successfully.");
        }
    }
}

/*
 * Controls Windows services. Service names and process ids come from WMI queries on win32_service,
 * while stopping and starting go through ServiceController. Both public stop paths share one
 * private routine. When force is set, that routine falls back to killing the service's process if
 * the stop attempt throws or times out. The kill step looks up the process id by service name, so
 * it works without a controller.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Diagnostics;
using Replay.Logging;

namespace Replay.Common.Implementation.Diagnostics
{
    public class ServiceControl : IServiceControl
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public string CurrentProcessServiceName
        {
            get
            {
                // The process id is an int, so concatenating it into the WQL text needs no
                // escaping.
                using (var searcher = new ManagementObjectSearcher(@"select name from win32_service where processid = " + CurrentProcessId))
                {
                    foreach (ManagementObject service in searcher.Get())
                    {
                        // Returns the first matching row; null below means no service is hosted in
                        // this process.
                        return (string) service[@"NAME"];
                    }                    
                }
                return null;
            }
        }

        public int CurrentProcessId { get { return Process.GetCurrentProcess().Id; } }

        public void RestartService(string serviceName, TimeSpan waitTimeout, bool force)
        {
            _logger.Debug(@"Restarting '{0}'", serviceName);
            using (var serviceController = new ServiceController(serviceName))
            {
                // Reuses one controller for stop and start. If the service was not running, the
                // stop step does nothing and Start is still called.
                StopService(serviceName, waitTimeout, force, serviceController);

                _logger.Debug(@"Restarting");
                // Start is not followed by a wait, so the service may still be starting when this
                // method returns.
                serviceController.Start();
                _logger.Debug(@"Service '{0}' has been successfully restarted", serviceName);
            }
        }

        public void StopService(string serviceName, TimeSpan waitTimeout, bool force)
        {
            _logger.Debug(@"Stopping '{0}'", serviceName);
            using (var serviceController = new ServiceController(serviceName))
            {
                StopService(serviceName, waitTimeout, force, serviceController);
            }
        }

        private static void StopService(
            string serviceName, TimeSpan waitTimeout, bool force, ServiceController controller)
        {
            // Only the Running state triggers a stop; StopPending, Paused and other states are
            // logged and skipped.
            if (controller.Status == ServiceControllerStatus.Running)
            {
                var successfulStop = false;
                try
                {
                    controller.Stop();
                    // Throws the ServiceProcess TimeoutException if Stopped is not reached within
                    // waitTimeout; the catch below handles it.
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, waitTimeout);
                    successfulStop = true;
                }
                catch (Win32Exception ex)
                {
                    _logger.ErrorException(ex, @"Attempt to stop the service failed");
                    // Without force, either failure propagates and no kill is attempted.
                    if (!force)
                        throw;
                }
                catch (System.ServiceProcess.TimeoutException ex)
                {
                    _logger.ErrorException(ex, @"Timeout waiting for service to stop");
                    if (!force)
                        throw;
                }
                // This is reached only with force after a failed or timed-out stop, since the
                // non-forced failures rethrow above.
                if (!successfulStop)
                    ForciblyKillServiceProcess(serviceName, waitTimeout);
                // Also logged after a forced kill, so this line does not by itself mean the
                // graceful stop worked.
                _logger.Debug(@"Service '{0}' stopped successfully", serviceName);
            }
            else
            {
                _logger.Debug(@"Service '{0}' status {1} indicates it's not running, so no need to stop it", serviceName,controller.Status);
            }
        }

        public static void ForciblyKillServiceProcess(string serviceName, TimeSpan waitTimeout)
        {
            _logger.Debug(@"Applying the ban hammer to '{0}'", serviceName);
            var processId = GetProcessIdForService(serviceName);
            // A result of 0 comes from an empty query result or a reported process id of 0; either
            // way, nothing is killed.
            if (processId == 0)
            {
                _logger.Debug(@"Service '{0}' does not have an associated process", serviceName);
                return;
            }
            // GetProcessById throws if the process has already exited since the lookup.
            var process = Process.GetProcessById((int) processId);
            _logger.Debug(@"Tracked service '{0}' down to process ID {1}, process name '{2}'.  Killing it", serviceName, processId, process.ProcessName);
            // Kill does not wait for the process to end, so the WaitForExit below confirms it.
            process.Kill();
            // The timeout is converted to whole milliseconds; ServiceHelper's 5 minutes gives
            // 300000.
            if (!process.WaitForExit((int)waitTimeout.TotalMilliseconds))
            {
                _logger.Error(@"Process ID {0} ('{1}') cannot be killed; restart is failed", processId, process.ProcessName);
                throw new InvalidOperationException(
                    DiagnosticsLocalization.UnableToStopTheService);
            }
        }

        private static uint GetProcessIdForService(string serviceName)
        {
            // The service name is escaped because it is embedded inside single quotes in the WQL
            // text.
            using(var searcher = new ManagementObjectSearcher(@"select processid from win32_service where name = '" + EscapeWqlString(serviceName) + @"'"))
            {
                foreach (ManagementObject service in searcher.Get())
                {
                    // WMI returns processid boxed as UInt32, hence the uint cast; only the first
                    // row is used.
                    return (uint) service[@"processid"];
                }
            }
            return 0;
        }

        private static string EscapeWqlString(string value)
        {
            // Backslashes are doubled before quotes are escaped. The reverse order would double
            // the backslash just added for a quote, ending the string early. For example, a'b\c
            // becomes a\'b\\c.
            return value == null ? null : value.Replace(@"\", @"\\").Replace(@"'", @"\'");
        }
    }
}

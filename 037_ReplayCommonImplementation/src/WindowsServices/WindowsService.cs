/*
 * Wraps one ServiceController so installed services can be started, stopped, enabled and disabled.
 * Start and Stop ask for the target state only when the refreshed status differs, then wait for
 * it. The plain overloads use ServiceController.WaitForStatus. The cancellable overloads poll
 * WaitForStatus, which checks the token, the status and a shared deadline every five seconds. One
 * Stop overload first stops all running dependent services recursively, and every level measures
 * its timeout from the same start time. Enable and Disable change the start type through IWin32 by
 * service name.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.WindowsServices;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Localization.Base.Contracts;
using Replay.Logging;

namespace Replay.Common.Implementation.WindowsServices
{
    /// <summary>
    /// Managed representation of a service installed on the system.
    /// </summary>
    public sealed class WindowsService : IWindowsService, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private ServiceController _serviceController;
        private readonly IWin32 _win32;

        public WindowsService(ServiceController serviceController, IWin32 win32)
        {
            _serviceController = serviceController;
            _win32 = win32;
            // Default wait of one minute. It is used both by ServiceController.WaitForStatus and
            // as the total deadline in the polling wait.
            WaitTimeout = new TimeSpan(0, 1, 0);
        }

        /// <summary>
        /// Return the service name. Service name is unique,
        /// so servicies can be in <see cref="ServiceControllerStatus"/>.Running/Stopped state even if have the same display name.
        /// </summary>
        public string ServiceName
        {
            get
            {
                return _serviceController.ServiceName;
            }
        }

        /// <summary>
        /// Service status.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                return _serviceController.Status;
            }
        }

        /// <summary>
        /// Timeout to wait for method Start() or Stop() to complete.
        /// </summary>
        public TimeSpan WaitTimeout
        {
            get; set;
        }

        /// <summary>
        /// True if service can be stopped.
        /// </summary>
        public bool CanStop
        {
            get
            {
                return _serviceController.CanStop;
            }
        }

        /// <summary>
        /// Start service.
        /// </summary>
        public void Start()
        {
            // ServiceController caches Status, so it is refreshed before comparing. Otherwise a
            // stale value could skip a needed Start.
            _serviceController.Refresh();
            if (_serviceController.Status != ServiceControllerStatus.Running)
            {
                _logger.Debug("Starting service '{0}'", _serviceController.ServiceName);
                _serviceController.Start();
            }
            _logger.Debug("Waiting for service '{0}' to enter the 'Running' state", _serviceController.ServiceName);
            // Waits even if the service already reported Running. It throws
            // System.ServiceProcess.TimeoutException if Running is not reached within WaitTimeout.
            _serviceController.WaitForStatus(ServiceControllerStatus.Running, WaitTimeout);
        }

        /// <summary>
        /// Poll period for WaitForStatus. A cancellation wakes the wait early.
        /// </summary>
        private static readonly TimeSpan WaitForStatusInterval = new TimeSpan(0, 0, 5);

        /// <summary>
        /// Start service.
        /// </summary>
        public void Start(CancellationToken cancellationToken)
        {
            _serviceController.Refresh();
            if (_serviceController.Status != ServiceControllerStatus.Running)
            {
                _logger.Debug("Starting service '{0}'", _serviceController.ServiceName);
                _serviceController.Start();
            }
            // The deadline is measured from now, so this wait gets the full WaitTimeout.
            WaitForStatus(_serviceController, ServiceControllerStatus.Running, cancellationToken, DateTime.UtcNow);
        }

        /// <summary>
        /// Stop service.
        /// </summary>
        public void Stop()
        {
            _serviceController.Refresh();
            if (_serviceController.Status != ServiceControllerStatus.Stopped)
            {
                _logger.Debug("Stopping service '{0}'", _serviceController.ServiceName);
                _serviceController.Stop();
            }
            _logger.Debug("Waiting for service '{0}' to enter the 'Stopped' state", _serviceController.ServiceName);
            _serviceController.WaitForStatus(ServiceControllerStatus.Stopped, WaitTimeout);
        }

        /// <summary>
        /// Stop service.
        /// </summary>
        public void Stop(CancellationToken cancellationToken)
        {
            _serviceController.Refresh();
            if (_serviceController.Status != ServiceControllerStatus.Stopped)
            {
                _logger.Debug("Stopping service '{0}'", _serviceController.ServiceName);
                _serviceController.Stop();
            }
            // Unlike the overload that takes a start time, this only stops this service and does
            // not visit its dependents.
            WaitForStatus(_serviceController, ServiceControllerStatus.Stopped, cancellationToken, DateTime.UtcNow);
        }

        /// <summary>
        /// Stop service.
        /// </summary>
        public void Stop(CancellationToken cancellationToken, DateTime waitStartTimeUtc)
        {
            _serviceController.Refresh();
            // If the service is already stopped, this returns at once without waiting or touching
            // dependents.
            if (_serviceController.Status != ServiceControllerStatus.Stopped)
            {
                StopInternal(_serviceController, cancellationToken, waitStartTimeUtc);
            }
        }

        private void StopInternal(ServiceController serviceController, CancellationToken cancellationToken, DateTime waitStartTimeUtc)
        {
            _logger.Debug("Stopping service '{0}'. It has {1} dependent service(s)", serviceController.ServiceName, serviceController.DependentServices.Length);
            // Dependents are stopped, and confirmed stopped, before this service is told to stop.
            // Each dependent's own dependents are handled first through recursion.
            foreach (var dependentService in serviceController.DependentServices)
            {
                dependentService.Refresh();

                if (dependentService.Status != ServiceControllerStatus.Stopped)
                {
                    // The same waitStartTimeUtc is passed down, so the whole tree shares one
                    // deadline. For example, with a 60-second WaitTimeout, if a dependent takes 45
                    // seconds this service has about 15 seconds left.
                    StopInternal(dependentService, cancellationToken, waitStartTimeUtc);
                }
            }

            // Checked after the dependents and before this service's Stop, so a cancellation can
            // leave dependents stopped while this service keeps running.
            cancellationToken.ThrowIfCancellationRequested();

            serviceController.Stop();
            WaitForStatus(serviceController, ServiceControllerStatus.Stopped, cancellationToken, waitStartTimeUtc);
        }

        private void WaitForStatus(ServiceController serviceController, ServiceControllerStatus desiredStatus, CancellationToken cancellationToken, DateTime waitStartTimeUtc)
        {
            _logger.Debug("Waiting for service '{0}' to enter the '{1}' state", serviceController.ServiceName, desiredStatus);
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                serviceController.Refresh();
                if (serviceController.Status == desiredStatus)
                {
                    break;
                }

                // Elapsed time is measured from the caller's start time rather than from this
                // call, which is what lets recursive stops share one deadline.
                var totalElapsedTime = (DateTime.UtcNow - waitStartTimeUtc);
                if (totalElapsedTime > WaitTimeout)
                {
                    // Fully qualified because the using System directive also brings
                    // System.TimeoutException into scope. This is the ServiceProcess type, not
                    // System.TimeoutException.
                    throw new System.ServiceProcess.TimeoutException(SafeFormatter.Format(
                        WindowsServecesLocalization.Culture,
                        WindowsServecesLocalization.TimeExceededWhileWaitingDesiredServiceState,
                        serviceController.DisplayName, desiredStatus));
                }
                // Sleeps up to five seconds but returns as soon as the token is cancelled. The
                // next iteration then throws OperationCanceledException.
                cancellationToken.WaitHandle.WaitOne(WaitForStatusInterval);
            }
        }

        /// <summary>
        /// Enables this service to be started if the choice is made to start the service.
        /// </summary>
        public void Enable()
        {
            // The start type is changed through IWin32 by service name. The controller's cached
            // status is not refreshed here.
            _win32.ChangeWindowsServiceStartType(_serviceController.ServiceName, WindowsServiceStartType.SERVICE_AUTO_START);
        }

        /// <summary>
        /// Disables this service, and prevents the system from starting the service.
        /// </summary>
        public void Disable()
        {
            _win32.ChangeWindowsServiceStartType(_serviceController.ServiceName, WindowsServiceStartType.SERVICE_DISABLED);
        }

        /// <summary>
        /// Dispose object.
        /// </summary>
        public void Dispose()
        {
            if (_serviceController != null)
            {
                _serviceController.Dispose();
                // Clearing the field makes a second Dispose do nothing. Any other member used
                // after Dispose dereferences null.
                _serviceController = null;
            }
        }
    }
}

/*
 * Fixes the timeout and force options for service stop and restart, and forwards both operations
 * to an IServiceControl.
 */
using System;

namespace Replay.Common.Implementation.Diagnostics
{
    public class ServiceHelper 
    {
        private readonly IServiceControl _serviceControl;
        /// <summary>
        /// Five minutes; ServiceControl's kill wait turns this into 300000 ms.
        /// </summary>
        private static readonly TimeSpan _serviceWaitTimeout = new TimeSpan(0, 5, 0);

        public ServiceHelper(IServiceControl serviceControl)
        {
            _serviceControl = serviceControl;
        }

        /// <summary>
        /// The static variants build their own ServiceControl. Being public and static with only
        /// string parameters, they fit the methods OutOfProcRunner accepts.
        /// </summary>
        public static void StaticRestartService(string serviceName)
        {
            var serviceHelper = new ServiceHelper(new ServiceControl());
            serviceHelper.RestartService(serviceName);
        }

        public static void StaticStopService(string serviceName)
        {
            var serviceHelper = new ServiceHelper(new ServiceControl());
            serviceHelper.StopService(serviceName);
        }

        public void RestartService(string serviceName)
        {
            // force is true, so a failed or timed-out stop ends in killing the service process.
            _serviceControl.RestartService(serviceName, _serviceWaitTimeout, true);
        }

        public void StopService(string serviceName)
        {
            _serviceControl.StopService(serviceName, _serviceWaitTimeout, true);
        }
    }
}

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Services
{
    /// <summary>
    /// Reports the state of a Windows service to the service control manager. While running, the
    /// service accepts stop and pre-shutdown requests.
    /// </summary>
    public class ServiceStatusReporter : IServiceStatusReporter
    {
        private const int ServiceWin32OwnProcess = 0x10;
        private const int PendingWaitHint = 30000;

        private readonly IntPtr _serviceHandle;
        private int _checkPoint;

        public ServiceStatusReporter(IntPtr serviceHandle)
        {
            _serviceHandle = serviceHandle;
        }

        public void OnServiceStarting()
        {
            Report(ServiceState.ServiceStartPending, 0);
        }

        public void OnServiceStarted()
        {
            Report(ServiceState.ServiceRunning, ServiceAccepts.ServiceStop | ServiceAccepts.ServicePreShutdown);
        }

        public void OnServiceStopping()
        {
            Report(ServiceState.ServiceStopPending, 0);
        }

        public void OnServiceStopped()
        {
            Report(ServiceState.ServiceStopped, 0);
        }

        public void Dispose()
        {
        }

        private void Report(ServiceState state, ServiceAccepts accepts)
        {
            bool pending = state == ServiceState.ServiceStartPending || state == ServiceState.ServiceStopPending;
            var status = new NativeServiceStatus
            {
                ServiceType = ServiceWin32OwnProcess,
                CurrentState = (int)state,
                ControlsAccepted = (int)accepts,
                CheckPoint = pending ? ++_checkPoint : 0,
                WaitHint = pending ? PendingWaitHint : 0
            };

            if (!SetServiceStatus(_serviceHandle, ref status))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NativeServiceStatus
        {
            public int ServiceType;
            public int CurrentState;
            public int ControlsAccepted;
            public int Win32ExitCode;
            public int ServiceSpecificExitCode;
            public int CheckPoint;
            public int WaitHint;
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool SetServiceStatus(IntPtr serviceHandle, ref NativeServiceStatus serviceStatus);
    }
}

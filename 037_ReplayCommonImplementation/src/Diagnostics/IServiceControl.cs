/*
 * Reports the current process's id and service name, and stops or restarts a named service within
 * a timeout, optionally forcing it.
 */
using System;
using System.ServiceProcess;

namespace Replay.Common.Implementation.Diagnostics
{
    public interface IServiceControl
    {
        string CurrentProcessServiceName { get; }
        int CurrentProcessId { get; }

        void RestartService(string serviceName, TimeSpan waitTimeout, bool force);
        void StopService(string serviceName, TimeSpan waitTimeout, bool force);
    }
}

/*
 * Declares a watchdog that registers countable instances under a parent instance, frees them, and
 * lists their stack traces as strings.
 */
namespace Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog
{
    using System.Collections.Generic;

    public interface IO3EInstancesWatchdog
    {
        IEnumerable<string> InstancesStackTrace { get; }
        bool CaptureStackTraces { get; set; }

        void Register(IInstanceCountable instance, IInstanceCountable parentInstance);
        void Free(IInstanceCountable instance);
    }
}

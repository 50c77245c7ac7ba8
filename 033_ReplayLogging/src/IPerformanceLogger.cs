using System;

namespace Replay.Logging
{
    /// <summary>
    /// A logger for the duration of operations and for counters; reports when disposed.
    /// </summary>
    public interface IPerformanceLogger : ILogger, IDisposable
    {
        IPerformanceCounter CreateCounter(string name, string units, CounterFlags flags);

        IDisposable StartOperation(string name);

        IPerformanceLogger CreateChildPerformanceLogger(string name, params object[] args);

        void Report();
    }
}

/*
 * Declares a disposable object that a watchdog counts, exposing its type, disposal state, root
 * flag and stack trace string.
 */
namespace Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog
{
    using System;

    public interface IInstanceCountable : IDisposable
    {
        string StackTrace { get; }
        bool IsDisposed { get; }
        bool IsRootInstance { get; }
        string Type { get; }
        IO3EInstancesWatchdog IO3EInstancesWatchdog { get; }
    }
}

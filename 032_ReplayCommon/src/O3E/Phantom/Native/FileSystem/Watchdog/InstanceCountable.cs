/*
 * Tracks one wrapped native object in a watchdog. The constructor registers it and may capture the
 * creating call stack, and Dispose unregisters it exactly once. Root instances register with no
 * parent. Other instances take their parent's watchdog and are recorded as its child, so the
 * watchdog can report objects released out of order.
 */
using System;
using System.Diagnostics;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog
{
    public class InstanceCountable : IInstanceCountable
    {
        private readonly StackTrace _stackTrace;
        private bool _disposed;
        private readonly object _disposedLock = new object();
        public InstanceCountable(string typeName, IInstanceCountable parent)
        {
            // Whether to capture the stack is decided once here from the watchdog setting, so
            // later changes to CaptureStackTraces don't affect existing instances.
            _stackTrace = parent.IO3EInstancesWatchdog.CaptureStackTraces ? new StackTrace() : null;
            Type = typeName;
            IO3EInstancesWatchdog = parent.IO3EInstancesWatchdog;
            IO3EInstancesWatchdog.Register(this, parent);
        }

        public InstanceCountable(string typeName, IO3EInstancesWatchdog manager)
        {
            _stackTrace = manager.CaptureStackTraces ? new StackTrace() : null;
            Type = typeName;
            IsRootInstance = true;
            IO3EInstancesWatchdog = manager;
            IO3EInstancesWatchdog.Register(this, null);
        }

        /// <summary>
        /// Empty when stack capture was off at construction.
        /// </summary>
        public string StackTrace => _stackTrace == null ? string.Empty : _stackTrace.ToString();

        public bool IsRootInstance { get; private set; }
        public string Type { get; private set; }
        public IO3EInstancesWatchdog IO3EInstancesWatchdog { get; private set; }

        public bool IsDisposed
        {
            get
            {
                lock (_disposedLock)
                {
                    return _disposed;
                }
            }
        }

        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The unlocked check is a fast path, and the second check inside the lock stops two
            // concurrent calls from both freeing the instance in the watchdog.
            if (_disposed != false) return;
            lock (_disposedLock)
            {
                if (_disposed != false) return;
                IO3EInstancesWatchdog.Free(this);
                if (!disposing)
                {
                    _logger.Error("Object is being finalized when it should have been disposed. {0}:{1}", Type, StackTrace);
                }
                _disposed = true;
            }
        }
    }
}

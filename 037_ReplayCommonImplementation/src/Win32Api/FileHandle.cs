/*
 * Wraps an overlapped Windows file handle and binds it to the thread pool's I/O completion port on
 * construction, throwing ArgumentException if binding fails. Dispose closes the handle once. The
 * finalizer only logs and breaks into the debugger, leaving the SafeFileHandle to its own
 * finalization.
 */
using System;
using IReplayFileHandle = Replay.Common.Contracts.Win32Api.IFileHandle;
using IReplaySaferFileHandle = Replay.Common.Contracts.Win32Api.ISaferFileHandle;
using ILogger = Replay.Logging.ILogger;
using LoggerFactory = Replay.Logging.LoggerFactory;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Replay.Common.Implementation.Win32Api
{
    public class FileHandle : IReplayFileHandle
    {
        private string _name;
        private bool _disposed;
        private SafeFileHandle _safeFileHandle;
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public FileHandle(SafeFileHandle safeFileHandle, string name)
        {
            _safeFileHandle = safeFileHandle;
            _name = name;
            if (!ThreadPool.BindHandle(safeFileHandle))
            {
                throw new ArgumentException(Win32ApiLocalization.FailedBindHandlePerhapsNotOpenedPverlapped,
                    "safeFileHandle");
            }
        }

        public FileHandle(IReplaySaferFileHandle saferFileHandle, string name)
        {
            // Ownership of the raw handle passes to a new SafeFileHandle created with ownsHandle
            // true, so closing this object closes that handle.
            _safeFileHandle = new SafeFileHandle(saferFileHandle.DangerousGetHandle(), true);
            // The source object's finalizer is suppressed, so it is not finalized alongside the
            // new owner of the same handle.
            GC.SuppressFinalize(saferFileHandle);
            _name = name;
            if (!ThreadPool.BindHandle(_safeFileHandle))
            {
                throw new ArgumentException(Win32ApiLocalization.FailedBindHandlePerhapsNotOpenedPverlapped,
                    "safeFileHandle");
            }
        }

        ~FileHandle()
        {
            _logger.Error("File Handle was not closed and it got finalized. Name: {0}", _name);
            Utilities.DebuggerUtils.Break();
            // With disposing false nothing is released here.
            Dispose(false);
        }

        public string Name
        {
            get { return _name; }
        }

        public SafeFileHandle SafeFileHandle
        {
            get { return _safeFileHandle; }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Once _disposed is set, repeated calls do nothing; the handle field is cleared to null
        /// after Close.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!_disposed)
                {
                    if (_safeFileHandle != null)
                    {
                        _safeFileHandle.Close();
                        _safeFileHandle = null;
                    }
                    _disposed = true;
                }
            }
        }
    }
}

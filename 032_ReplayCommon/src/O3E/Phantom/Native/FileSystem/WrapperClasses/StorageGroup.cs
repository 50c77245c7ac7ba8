/*
 * Wraps a native storage group handle as a node counted under its parent, which is the Session
 * that created or opened it. Every member runs through `WithDisposedGuard`, with one overload for
 * values and one for actions: it holds a read lock, throws once the group is disposed, then calls
 * the native function and checks its code. Devices that are opened or added receive this group as
 * their parent node. The four cleaner methods send the same native command with a different
 * CleanerAction. Dispose takes the write lock and closes the native handle once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses
{
    public sealed class StorageGroup
        : InstanceCountableNode, IStorageGroup
    {
        /// <summary>
        /// Readers share the lock during member calls, while Dispose needs it exclusively, so the
        /// handle cannot close mid-call.
        /// </summary>
        private readonly ReaderWriterLockSlim _disposedGuard;

        /// <summary>
        /// Set to IntPtr.Zero by Dispose before the native close.
        /// </summary>
        private IntPtr _nativeStorageGroup;

        /// <summary>
        /// Written under the write lock and checked under the read lock by ThrowIfDisposed.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The parent node is what this group is counted under in the instance hierarchy.
        /// </summary>
        public StorageGroup(IntPtr nativeStorageGroup, InstanceCountable parent) 
            : base("StorageGroup", parent)
        {
            _nativeStorageGroup = nativeStorageGroup;
            _disposedGuard = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);  // We allow recusive reads since the same thread can (should) read m_Handle repeatedly
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    string storageGroupName;
                    // The name is read from the native side on every access.
                    O3EMain.VerifyCallResult(NativeMethods.StorageGroupGetName(out storageGroupName, _nativeStorageGroup), "StorageGroup.Name");
                    return storageGroupName;
                });
            }
        }

        /// <inheritdoc />
        public StorageGroupStats Stats
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    StorageGroupStats stats;
                    O3EMain.VerifyCallResult(NativeMethods.StorageGroupGetStats(out stats, _nativeStorageGroup), "StorageGroup.Stats");
                    return stats;
                });
            }
        }

        /// <inheritdoc />
        public CleanerStats CleanerStats
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    CleanerStats cleanerStats;
                    O3EMain.VerifyCallResult(NativeMethods.StorageGroupGetCleanerStats(out cleanerStats, _nativeStorageGroup), "StorageGroup.CleanerStats");
                    return cleanerStats;
                });
            }
        }

        /// <inheritdoc />
        public StorageGroupConfiguration Configuration
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    StorageGroupConfiguration cfg;
                    O3EMain.VerifyCallResult(NativeMethods.StorageGroupGetConfig(out cfg, _nativeStorageGroup), "StorageGroup.GetConfig");
                    return cfg;
                });
            }
            // The setter takes only the read lock, so it can run alongside other calls but never
            // during Dispose.
            set
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.StorageGroupSetConfig(value, _nativeStorageGroup), "StorageGroup.SetConfig");
                });
            }
        }

        /// <inheritdoc />
        public IEnumerable<string> Devices
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    string[] devArray;
                    uint size;
                    // The native size count is ignored, and only the returned array is used.
                    O3EMain.VerifyCallResult(NativeMethods.StorageGroupGetDevices(out devArray, out size, _nativeStorageGroup), "StorageGroup.Devices");
                    // Drops null and empty entries, so a native result of {"a", "", null, "b"}
                    // becomes {"a", "b"}.
                    return devArray.Where(x => !String.IsNullOrEmpty(x)).ToArray();
                });
            }
        }

        /// <inheritdoc />
        public IDevice OpenDevice(string name)
        {
            return WithDisposedGuard(() =>
                {
                    IntPtr openedDevice;
                    O3EMain.VerifyCallResult(NativeMethods.StorageGroupOpenDevice(name, out openedDevice, _nativeStorageGroup), "StorageGroup.OpenDevice");
                    // A new Device wrapper is created on each call, with this group as its parent.
                    return new Device(openedDevice, this);
                });
        }

        /// <inheritdoc />
        public IDevice AddDevice(string name)
        {
            return WithDisposedGuard(() =>
            {
                IntPtr newDevice;
                O3EMain.VerifyCallResult(NativeMethods.StorageGroupAddDevice(name, out newDevice, _nativeStorageGroup), "StorageGroup.AddDevice");
                return new Device(newDevice, this);
            });
        }

        /// <inheritdoc />
        public void Delete()
        {
            WithDisposedGuard(() =>
            {
                // Deleting does not mark this wrapper disposed or clear its handle, so Dispose
                // still closes the handle afterwards.
                O3EMain.VerifyCallResult(NativeMethods.StorageGroupDelete(_nativeStorageGroup), "StorageGroup.Delete");
            });
        }

        /// <inheritdoc />
        public void RemoveDevice(string name)
        {
            WithDisposedGuard(() =>
            {
                O3EMain.VerifyCallResult(NativeMethods.StorageGroupRemoveDevice(name, _nativeStorageGroup), "StorageGroup.RemoveDevice");
            });
        }

        /// <inheritdoc />
        public void StartCleaner()
        {
            WithDisposedGuard(() =>
            {
                // Start, auto, cancel and disable all use this single native command and differ
                // only in the CleanerAction they pass.
                O3EMain.VerifyCallResult(NativeMethods.StorageGroupStartCleanerCommand(CleanerAction.CleanerStart, _nativeStorageGroup), "StorageGroup.StartCleaner");
            });
        }

        /// <inheritdoc />
        public void StartAutoCleaner()
        {
            WithDisposedGuard(() =>
            {
                O3EMain.VerifyCallResult(NativeMethods.StorageGroupStartCleanerCommand(CleanerAction.CleanerAuto, _nativeStorageGroup), "StorageGroup.StartAutoCleaner");
            });
        }

        /// <inheritdoc />
        public void StopCleaner()
        {
            WithDisposedGuard(() =>
            {
                // Stopping is sent as the cancel action.
                O3EMain.VerifyCallResult(NativeMethods.StorageGroupStartCleanerCommand(CleanerAction.CleanerCancel, _nativeStorageGroup), "StorageGroup.StopCleaner");
            });
        }

        /// <inheritdoc />
        public void DisableCleaner()
        {
            WithDisposedGuard(() =>
            {
                O3EMain.VerifyCallResult(NativeMethods.StorageGroupStartCleanerCommand(CleanerAction.CleanerDisable, _nativeStorageGroup), "StorageGroup.DisableCleaner");
            });
        }

        protected override void Dispose(bool disposing)
        {
            // With disposing false, the native close is skipped and only the base cleanup runs.
            if (disposing && !_disposed)
            {
                _disposedGuard.EnterWriteLock();
                try
                {
                    // Using the current handle as comparand swaps in IntPtr.Zero and returns the
                    // old value, so the group is closed at most once.
                    var nativeStorageGroup = Interlocked.CompareExchange(ref _nativeStorageGroup, IntPtr.Zero, _nativeStorageGroup);
                    if (nativeStorageGroup != IntPtr.Zero)
                    {
                        NativeMethods.StorageGroupClose(nativeStorageGroup);
                    }
                    _disposed = true;
                }
                finally
                {
                    _disposedGuard.ExitWriteLock();
                }
            }
            base.Dispose(disposing);
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// The read lock is held for the full delegate call, so a concurrent Dispose waits until
        /// the native call returns.
        /// </summary>
        private T WithDisposedGuard<T>(Func<T> func)
        {
            _disposedGuard.EnterReadLock();
            try
            {
                ThrowIfDisposed();
                return func.Invoke();
            }
            finally
            {
                _disposedGuard.ExitReadLock();
            }
        }

        /// <summary>
        /// Lets void native calls share the guard without returning a dummy value.
        /// </summary>
        private void WithDisposedGuard(Action action)
        {
            _disposedGuard.EnterReadLock();
            try
            {
                ThrowIfDisposed();
                action.Invoke();
            }
            finally
            {
                _disposedGuard.ExitReadLock();
            }
        }
    }
}

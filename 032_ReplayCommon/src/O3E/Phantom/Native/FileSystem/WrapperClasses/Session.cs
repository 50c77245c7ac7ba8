/*
 * Wraps a native session handle as a node that the instances watchdog counts. Each member runs
 * inside `WithDisposedGuard`, which holds a read lock, throws once the session is disposed, then
 * calls the native function and checks its code. Dispose takes the write lock, so it waits for
 * calls already in flight, closes the native session once and marks the object disposed. Storage
 * groups created or opened here receive this session as their parent node.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses
{
    public sealed class Session
        : InstanceCountableNode, ISession
    {
        /// <summary>
        /// Member calls take the shared read side, and Dispose takes the exclusive write side, so
        /// the handle is never closed during a call.
        /// </summary>
        private readonly ReaderWriterLockSlim _disposedGuard;

        /// <summary>
        /// Cleared to IntPtr.Zero by Dispose before the native close.
        /// </summary>
        private IntPtr _nativeSession;

        /// <summary>
        /// Set under the write lock and checked under the read lock by ThrowIfDisposed; Dispose
        /// also reads it without the lock as a quick pre-check.
        /// </summary>
        private bool _disposed;

        public Session(IntPtr session, IO3EInstancesWatchdog io3EInstancesWatchdog)
            : base("Session", io3EInstancesWatchdog)
        {
            _nativeSession = session;
            _disposedGuard = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);  // We allow recusive reads since the same thread can (should) read m_Handle repeatedly
        }

        /// <inheritdoc />
        public IEnumerable<string> StorageGroups 
        {
            get 
            {
                return WithDisposedGuard(() =>
                 {
                     string[] storageGroups;
                     uint count;
                     // The native count is discarded, and the array is returned as received
                     // without filtering.
                     O3EMain.VerifyCallResult(NativeMethods.SessionGetStorageGroups(out storageGroups, out count, _nativeSession), "Session.StorageGroups");
                     return storageGroups;
                 });
            }
        }

        /// <inheritdoc />
        public IUserManagement UserManagement
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    IntPtr nativeUser;
                    O3EMain.VerifyCallResult(NativeMethods.SessionOpenCurrentUser(out nativeUser, _nativeSession), "Session.OpenUser");
                    // The returned UserManagement is neither counted by the watchdog nor disposed
                    // by this session.
                    return new UserManagement(nativeUser);
                });
            }
        }

        /// <inheritdoc />
        public ServerStats ServerStats
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    ServerStats peldaBexStats;
                    O3EMain.VerifyCallResult(NativeMethods.SessionGetServerStats(out peldaBexStats, _nativeSession), "Session.ServerStats");
                    return peldaBexStats;
                });
            }
        }

        /// <inheritdoc />
        public SessionStatus SessionStatus
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    // Any native failure is turned into a status object with an Error state
                    // instead of an exception; a disposed session still throws, because that check
                    // runs outside this try.
                    try
                    {
                        SessionStatus peldaBexSessionStatus;
                        O3EMain.VerifyCallResult(NativeMethods.SessionGetSessionStatus(out peldaBexSessionStatus, _nativeSession), "Session.SessionStatus");
                        return peldaBexSessionStatus;
                    }
                    catch (Exception)
                    {
                        // Only the two state fields are set here, and all other fields keep their
                        // defaults.
                        return new SessionStatus
                        {
                            O3ESessionState = O3ESessionState.Error,
                            ServerStatus = new ServerStatus{ ServerState = ServerState.Error}
                        };
                    }
                });
            }
        }

        /// <inheritdoc />
        public IStorageGroup CreateStorageGroup(string name, StorageGroupConfiguration configuration)
        {
            return WithDisposedGuard(() =>
            {
                IntPtr newStorageGroup;
                O3EMain.VerifyCallResult(NativeMethods.SessionCreateStorageGroup(name, configuration, out newStorageGroup, _nativeSession), "Session.CreateStorageGroup");
                // Passing `this` makes the new storage group a child node of this session.
                return new StorageGroup(newStorageGroup, this);
            });
        }

        /// <inheritdoc />
        public IStorageGroup OpenStorageGroup(string name)
        {
            return WithDisposedGuard(() =>
            {
                IntPtr newStorageGroup;
                O3EMain.VerifyCallResult(NativeMethods.SessionOpenStorageGroup(name, out newStorageGroup, _nativeSession), "Session.OpenStorageGroup");
                return new StorageGroup(newStorageGroup, this);
            });
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // A call with disposing false skips the native close and the lock entirely and only
            // reaches the base cleanup.
            if (disposing && !_disposed)
            {
                _disposedGuard.EnterWriteLock();
                try
                {
                    // Using the current value as comparand swaps in IntPtr.Zero and returns the
                    // old handle in one step, so it is closed at most once.
                    var nativeSession = Interlocked.CompareExchange(ref _nativeSession, IntPtr.Zero, _nativeSession);
                    if (nativeSession != IntPtr.Zero)
                    {
                        NativeMethods.SessionClose(nativeSession);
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
        /// The read lock is held for the whole delegate call, so a concurrent Dispose waits until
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
    }
}

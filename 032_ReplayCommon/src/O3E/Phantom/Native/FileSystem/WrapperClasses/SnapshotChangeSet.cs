/*
 * Wraps a native snapshot change-set handle: GetChanges copies its changed file ranges into
 * managed (offset, length) tuples, and Dispose closes the handle. A recursive reader-writer lock
 * lets several GetChanges calls run together, while Dispose takes the write lock and so waits
 * until running reads have finished.
 */
namespace Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Contracts.O3EFileSystem;
    using Watchdog;

    /// <summary>
    /// Class encapsulating the native peldabex_pfs_snapshot_changeset object
    /// </summary>
    public sealed class SnapshotChangeSet : InstanceCountable, ISnapshotChangeSet
    {
        /// <summary>
        /// Pack = 1 with two ulong fields gives a 16-byte record, which is the stride the
        /// GetChanges loop uses to step through the native buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct Change
        {
            public ulong Offset;
            public ulong Length;
        }

        private readonly ReaderWriterLockSlim _disposedGuard;

        /// <summary>
        /// Instantiates peldabex_pfs_snapshot_changeset class
        /// </summary>
        /// <param name="nativeChangeSet">peldabex_pfs_snapshot_changeset</param>
        /// <param name="parent">InstanceCountable parent</param>
        public SnapshotChangeSet(IntPtr nativeChangeSet, IInstanceCountable parent) :
            base("SnapshotChangeSet", parent)
        {
            _nativeChangeSet = nativeChangeSet;
            _disposedGuard = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        private IntPtr _nativeChangeSet;
        private bool _disposed;

        /// <summary>
        /// Gets information about all changed ranges
        /// </summary>
        /// <returns>Collection of tuples of changed file ranges (Start, Length)</returns>
        public IList<Tuple<ulong, ulong>> GetChanges()
        {
            // The read lock is taken before the try block, so the finally block only releases a
            // lock this call actually holds.
            _disposedGuard.EnterReadLock();
            var ret = new List<Tuple<ulong, ulong>>();
            // The pointer starts at zero so the finally block frees native memory only if the
            // native call filled it in.
            var ptr = IntPtr.Zero;

            try
            {
                ThrowIfDisposed();

                ulong count;
                O3EMain.VerifyCallResult(NativeMethods.ChangeSetGetChanges(out ptr, out count,
                    _nativeChangeSet), "SnapshotChangeSet.GetChanges");

                var position = ptr;
                var itemSize = Marshal.SizeOf<Change>();

                for (ulong i = 0; i < count; ++i)
                {
                    var change = Marshal.PtrToStructure<Change>(position);
                    var range = new Tuple<ulong, ulong>(change.Offset, change.Length);
                    ret.Add(range);
                    // Walks the buffer by record size: with a count of 3, records are read at ptr,
                    // ptr+16 and ptr+32.
                    position = IntPtr.Add(position, itemSize);
                }
                return ret;
            }
            finally
            {
                // The buffer is freed even when reading a record throws, and the change-set handle
                // is passed along with it.
                if (ptr != IntPtr.Zero)
                    NativeMethods.ChangeSetFreeChangesMemory(ptr, _nativeChangeSet);
                _disposedGuard.ExitReadLock();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
            "CA1063:ImplementIDisposableCorrectly")] // SuppressFinalize is intentionally missing
        protected override void Dispose(bool disposing)
        {
            // The _disposed check makes a repeated Dispose skip closing the handle and releasing
            // the lock a second time.
            if (disposing && !_disposed)
            {
                _disposedGuard.EnterWriteLock();
                try
                {
                    CloseInternal();
                    _disposed = true;
                }
                finally
                {
                    _disposedGuard.ExitWriteLock();
                }
                // The lock is disposed only after the write lock has been released.
                _disposedGuard.Dispose();
            }
            base.Dispose(disposing);
        }

        private IntPtr ResetNativeHandle()
        {
            // Stores zero and returns the handle that was there before.
            return Interlocked.CompareExchange(ref _nativeChangeSet, IntPtr.Zero, _nativeChangeSet);
        }

        private void CloseInternal()
        {
            var nativeChangeSet = ResetNativeHandle();

            // A zero handle means there is nothing left to close.
            if (nativeChangeSet != IntPtr.Zero)
            {
                NativeMethods.ChangeSetClose(nativeChangeSet);
            }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
    }
}

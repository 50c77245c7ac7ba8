namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;
    using System.Threading;

    /// <summary>
    /// Lock of one native file: reads, writes, replications and engine operations share it, an
    /// exclusive operation (flush, truncate, rename) holds it alone.
    /// </summary>
    public sealed class O3EOperationLocker : IO3EOperationLocker
    {
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public IDisposable LockForReplication()
        {
            return LockShared();
        }

        public IDisposable LockForReadOrWrite()
        {
            return LockShared();
        }

        public IDisposable LockForO3EOperation()
        {
            return LockShared();
        }

        public IDisposable LockForExclusiveOperation()
        {
            _lock.EnterWriteLock();
            return new DisposableAction(_lock.ExitWriteLock);
        }

        public bool IsLockedForAnyOperation()
        {
            return _lock.CurrentReadCount > 0 || _lock.IsWriteLockHeld;
        }

        private IDisposable LockShared()
        {
            _lock.EnterReadLock();
            return new DisposableAction(_lock.ExitReadLock);
        }
    }
}

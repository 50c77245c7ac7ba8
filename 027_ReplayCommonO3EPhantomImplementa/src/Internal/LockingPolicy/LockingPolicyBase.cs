/*
 * Base lock policy that limits how many callers may hold a lockable at once. On the first Lock for
 * a lockable it creates a SemaphoreSlim on that object, sized to the configured maximum. It then
 * returns a holder that waits for a slot when built and releases the slot when disposed. Callers
 * must dispose the returned object exactly once to free their slot.
 */
using System;
using System.Threading;
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;

namespace Replay.Common.O3E.Phantom.Implementation.Internal.LockingPolicy
{
    internal abstract class LockingPolicyBase : ILockingPolicy
    {
        /// <summary>
        /// Used as both the initial and the maximum semaphore count. It must be between 1 and
        /// int.MaxValue, or the SemaphoreSlim constructor throws.
        /// </summary>
        private readonly uint _maximumAllowedConcurrentOperations;

        protected LockingPolicyBase(uint maximumAllowedConcurrentOperations)
        {
            _maximumAllowedConcurrentOperations = maximumAllowedConcurrentOperations;
        }

        public virtual IDisposable Lock(ILockable lockable)
        {
            InitializeLockableIfNeeded(lockable);

            return DoLock(lockable);
        }

        protected void InitializeLockableIfNeeded(ILockable lockable)
        {
            // Double-checked creation, with the lockable itself as monitor, means two first
            // callers cannot each install a different semaphore.
            if (lockable.Lock == null)
            {
                lock (lockable)
                {
                    if (lockable.Lock == null)
                    {
                        lockable.Lock = new SemaphoreSlim((int) _maximumAllowedConcurrentOperations, (int) _maximumAllowedConcurrentOperations);
                    }
                }
            }
        }

        protected static IDisposable DoLock(ILockable lockable)
        {
            return new LockHolder(lockable.Lock);
        }

        private sealed class LockHolder : IDisposable
        {
            private readonly SemaphoreSlim _semaphoreSlim;

            public LockHolder(SemaphoreSlim semaphoreSlim)
            {
                _semaphoreSlim = semaphoreSlim;
                // Blocks until a slot is free, so the holder exists only once the slot is taken.
                _semaphoreSlim.Wait();
            }

            public void Dispose()
            {
                _semaphoreSlim.Release();
            }
        }
    }
}

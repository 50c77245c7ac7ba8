/*
 * Extends ConcurrentQueue with a size cap: Enqueue adds an item, then dequeues from the front
 * until Count is within Limit, so the oldest items are dropped first. A recursive reader-writer
 * lock serializes enqueues, limit changes and Dequeue. Recursion is needed because Enqueue reads
 * Limit, which takes the read lock, while it already holds the write lock.
 */
namespace Replay.Common.Containers.Implementation.Collections
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;

    public class LimitedQueue<T> : ConcurrentQueue<T>, IDisposable
    {
        private ReaderWriterLockSlim _lock;

        private bool _disposed;

        private int _limit;

        /// <summary>
        /// The default cap is 1000 items.
        /// </summary>
        public LimitedQueue()
            : this(1000)
        {
        }

        public LimitedQueue(int limit)
            : base()
        {
            _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            Limit = limit;
        }

        public int Limit
        {
            get
            {
                using (LockForRead())
                {
                    return _limit;
                }
            }

            set
            {
                using (LockForWrite())
                {
                    _limit = value;
                    // Lowering the limit trims at once: with items a, b, c, d and a new limit of
                    // 2, a and b are dropped.
                    CheckLimit(value);
                }
            }
        }

        /// <summary>
        /// Declared with new, so a call made through a ConcurrentQueue&lt;T&gt; reference reaches
        /// the base Enqueue and skips trimming.
        /// </summary>
        public new void Enqueue(T item)
        {
            using (LockForWrite())
            {
                base.Enqueue(item);
                CheckLimit(Limit);
            }
        }

        /// <summary>
        /// Busy-waits until an item arrives. The write lock is released between attempts so Enqueue
        /// can get in, and SpinWait escalates from spinning to yielding.
        /// </summary>
        public new T Dequeue()
        {
            T result;
            var spinner = new SpinWait();

            while (true)
            {
                using (LockForWrite())
                {
                    if (TryDequeue(out result))
                    {
                        return result;
                    }
                }

                spinner.SpinOnce();
            }
        }

        public void Dispose()
        {
            if (_disposed == false)
            {
                if (_lock != null)
                {
                    _lock.Dispose();
                    _lock = null;
                }

                _disposed = true;
            }
        }

        private void CheckLimit(int limit)
        {
            while (Count > limit)
            {
                TryDequeue(out T item);
            }
        }

        private IDisposable LockForRead()
        {
            return new ReadLock(_lock);
        }

        private IDisposable LockForWrite()
        {
            return new WriteLock(_lock);
        }
    }
}

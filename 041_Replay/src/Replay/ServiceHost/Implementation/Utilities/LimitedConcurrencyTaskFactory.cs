using System;
using System.Threading;
using System.Threading.Tasks;

namespace  Replay.ServiceHost.Implementation.Utilities
{
    /// <summary>
    /// Starts tasks while limiting how many of them run at the same time.
    /// </summary>
    public sealed class LimitedConcurrencyTaskFactory : IDisposable
    {
        private SemaphoreSlim _semaphore;

        public LimitedConcurrencyTaskFactory(int maxDegreeOfParallelism)
        {
            // Initial and maximum counts match, so at most maxDegreeOfParallelism actions run at
            // once; zero or fewer blocks or throws.
            _semaphore = new SemaphoreSlim(maxDegreeOfParallelism, maxDegreeOfParallelism);
        }

        /// <summary>
        /// Start a new task
        /// </summary>
        /// <param name="action">Action to execute</param>
        /// <returns>task object used for synchronization</returns>
        public Task StartNew(Action action)
        {
            // Blocks the caller until a slot is free, so StartNew itself throttles producers
            // before the task is queued.
            _semaphore.Wait();
            return Task.Factory.StartNew(() => ExecuteAction(action));
        }

        #region IDisposable implementation

        public void Dispose()
        {
            if (_semaphore != null)
            {
                _semaphore.Dispose();
                _semaphore = null;
            }
        }

        #endregion

        private void ExecuteAction(Action action)
        {
            try
            {
                action();
            }
            finally
            {
                // Release happens in finally, so a throwing action still frees its slot; after
                // Dispose the slot is not returned.
                if (_semaphore != null)
                {
                    _semaphore.Release();
                }
            }
        }
    }
}

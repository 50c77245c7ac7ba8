/*
 * Runs management methods on background tasks and keeps each method's last result for reuse, keyed
 * by MethodCallContext. A call either returns a finished result that is still fresh, or starts or
 * joins a populating task and waits a bounded time for it. When that wait runs out, it returns a
 * fallback default with status Running. Callers hold a shared read lock plus a per-context
 * monitor, so calls for one context are serialized while different contexts proceed in parallel. A
 * timer takes the write lock every three minutes and drops entries not accessed for a minute, so
 * cleanup never overlaps a call in progress.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ServiceHost.InMemoryHosting.AsyncCachedExecution
{
    internal sealed class DataContractsCache : IDisposable
    {
        /// <summary>
        /// The cleanup timer fires every 180000 ms (three minutes), the first time after one full
        /// interval.
        /// </summary>
        private const int CleanCacheIntervalMilliseconds = 180000;

        /// <summary>
        /// An entry not accessed for more than this 60 s is dropped at the next cleanup, separately
        /// from the result lifetime that decides freshness.
        /// </summary>
        private const int CacheEntryLifetimeInCacheMilliseconds = 60000;

        /// <summary>
        /// Calls take this lock as readers so they run side by side; cleanup takes it as writer so
        /// no entry is removed while a call is using it.
        /// </summary>
        private readonly ReaderWriterLockSlim _globalCacheLock;

        private readonly ConcurrentDictionary<MethodCallContext, DataContractCacheEntryBase> _dataContractCache;

        /// <summary>
        /// Holds one monitor object per context, so concurrent calls for the same method on the
        /// same service are serialized while other contexts proceed.
        /// </summary>
        private readonly ConcurrentDictionary<MethodCallContext, object> _perMethodLocks;

        private readonly TimeSpan _maxCacheEntryLifetime;

        private readonly TimeSpan _maxPopulatingTaskExecutionTime;

        private readonly Timer _cleanCacheTimer;

        public DataContractsCache(TimeSpan maxCacheEntryLifetime, TimeSpan maxPopulatingTaskExecutionTime)
        {
            _maxCacheEntryLifetime = maxCacheEntryLifetime;
            _maxPopulatingTaskExecutionTime = maxPopulatingTaskExecutionTime;

            _globalCacheLock = new ReaderWriterLockSlim();

            _dataContractCache = new ConcurrentDictionary<MethodCallContext, DataContractCacheEntryBase>();
            _perMethodLocks = new ConcurrentDictionary<MethodCallContext, object>();

            _cleanCacheTimer = new Timer(RemoveOldCacheEntries, state: null,
                dueTime: TimeSpan.FromMilliseconds(CleanCacheIntervalMilliseconds),
                period: TimeSpan.FromMilliseconds(CleanCacheIntervalMilliseconds));
        }

        /// <summary>
        /// Zero timespans (the default arguments) mean the lifetime and wait time given to the
        /// constructor are used. SupportsCachedCalls is always true; the other result fields depend
        /// on which branch below fills them.
        /// </summary>
        public MethodCallResult<T> ExecuteManagementCall<T>(MethodCallContext methodCallContext, System.Collections.Generic.IEnumerable<object> parameters,
            TimeSpan maxCacheEntryLifetime = new TimeSpan(), TimeSpan maxPopulatingTaskExecutionTime = new TimeSpan())
        {
            _globalCacheLock.EnterReadLock();
            var result = new MethodCallResult<T>
            {
                SupportsCachedCalls = true
            };

            try
            {
                var currentTime = DateTime.UtcNow;
                // The factory starts the first populating task as soon as the entry is created, so
                // a first call finds a running task below and simply waits on it. The entry keeps
                // the T of its first call, so a later call for the same context with another T
                // fails this cast.
                var cacheEntry = (DataContractCacheEntry<T>)_dataContractCache.GetOrAdd(methodCallContext, ctx =>
                {
                    var newEntry = new DataContractCacheEntry<T>
                    {
                        WhenAccessed = currentTime
                    };

                    newEntry.PopulatingCacheTask = StartPopulatingTask<T>(methodCallContext, parameters, newEntry);

                    return newEntry;
                });

                lock (GetLock(methodCallContext))
                {
                    cacheEntry.WhenAccessed = currentTime;

                    // A null task means an earlier wait failed and the catch below cleared it, so
                    // a new run is started.
                    if (cacheEntry.PopulatingCacheTask == null)
                    {
                        cacheEntry.PopulatingCacheTask = StartPopulatingTask<T>(methodCallContext, parameters, cacheEntry);
                    }
                    else
                    {
                        // A task that is still running falls through to the wait below, so the
                        // caller joins the run in progress instead of starting another.
                        if (cacheEntry.PopulatingCacheTask.IsCompleted || cacheEntry.PopulatingCacheTask.IsFaulted)
                        {
                            if (cacheEntry.PopulatingCacheTask.IsCompleted)
                            {
                                var cacheLifetime = maxCacheEntryLifetime == default(TimeSpan) ? _maxCacheEntryLifetime : maxCacheEntryLifetime;
                                // Worked example with the 10 s lifetime: a run finishing at t=8 s
                                // serves a call at t=9 s from cache, since the result is 1 s old.
                                // A call at t=20 s finds it 12 s old and starts a new run.
                                if (cacheLifetime > currentTime - cacheEntry.WhenPopulated)
                                {
                                    // Return cached value
                                    result.Result = cacheEntry.PopulatingCacheTask.Result;
                                    result.IsCached = true;
                                    result.IsDefault = false;
                                    result.MethodExecutionStatus = ManagementMethodExecutionStatus.NotExecuted;
                                }
                            }

                            // A null Result here means the cached branch did not fill it, so the
                            // finished task is replaced by a fresh run.
                            if (result.Result == null)
                            {
                                cacheEntry.PopulatingCacheTask = StartPopulatingTask<T>(methodCallContext, parameters, cacheEntry);
                            }
                        }
                    }

                    if (result.Result == null)
                    {
                        try
                        {
                            // With the 5 s default wait, a method that needs 8 s makes this call
                            // return the fallback default with status Running. The task keeps
                            // going, and a later call picks up its result.
                            var maxPopulatingTime = maxPopulatingTaskExecutionTime == default(TimeSpan) ? _maxPopulatingTaskExecutionTime : maxPopulatingTaskExecutionTime;
                            if (cacheEntry.PopulatingCacheTask.Wait(maxPopulatingTime))
                            {
                                // Return updated result
                                result.Result = cacheEntry.PopulatingCacheTask.Result;
                                result.IsCached = false;
                                result.IsDefault = false;
                                result.MethodExecutionStatus = ManagementMethodExecutionStatus.Done;
                            }
                            else
                            {
                                // Return default value
                                result.Result = GetDefaultValue<T>(methodCallContext);
                                result.IsCached = false;
                                result.IsDefault = true;
                                result.MethodExecutionStatus = ManagementMethodExecutionStatus.Running;
                            }
                        }
                        catch
                        {
                            // Reset task value because of the failure
                            cacheEntry.PopulatingCacheTask = null;
                            // Clearing the task makes the next call start a new run, while the
                            // exception raised by Wait is still rethrown to this caller.
                            cacheEntry.WhenPopulated = default(DateTimeOffset);
                            throw;
                        }
                    }
                }
            }
            finally
            {
                _globalCacheLock.ExitReadLock();
            }

            return result;
        }

        /// <summary>
        /// Locks are created on first use and kept in the dictionary, so every caller with an equal
        /// context gets the same object.
        /// </summary>
        private object GetLock(MethodCallContext methodCallContext)
        {
            return _perMethodLocks.GetOrAdd(methodCallContext, ctx => new object());
        }

        /// <summary>
        /// The fallback order is: the configured creator method invoked on the service with no
        /// arguments; otherwise a new instance from the return type's public parameterless
        /// constructor; otherwise default(T).
        /// </summary>
        private static T GetDefaultValue<T>(MethodCallContext methodCallContext)
        {
            var result = default(T);

            if (methodCallContext.DefaultDataContractCreationMethod != null)
            {
                result = (T)methodCallContext.DefaultDataContractCreationMethod.Invoke(methodCallContext.ManagementService, null);
            }
            else
            {
                var defaultConstructor = methodCallContext.ManagementMethod.ReturnType.GetConstructor(Type.EmptyTypes);
                if (defaultConstructor != null)
                {
                    result = (T)defaultConstructor.Invoke(null);
                }
            }

            return result;
        }

        /// <summary>
        /// WhenPopulated is stamped only after the method returns normally, so freshness is
        /// measured from completion, not from start. A method that throws leaves the stamp
        /// unchanged. The parameters are turned into an array only when the task runs.
        /// </summary>
        private static Task<T> StartPopulatingTask<T>(MethodCallContext methodCallContext, System.Collections.Generic.IEnumerable<object> parameters, DataContractCacheEntryBase cacheEntry)
        {
            return Task<T>.Factory.StartNew(() =>
            {
                var result = (T)methodCallContext.ManagementMethod.Invoke(methodCallContext.ManagementService, parameters.ToArray());
                cacheEntry.WhenPopulated = DateTime.UtcNow;

                return result;
            });
        }

        private abstract class DataContractCacheEntryBase
        {
            public DateTimeOffset WhenPopulated { get; set; }

            public DateTimeOffset WhenAccessed { get; set; }
        }

        private class DataContractCacheEntry<T> : DataContractCacheEntryBase
        {
            public Task<T> PopulatingCacheTask { get; set; }
        }

        /// <summary>
        /// Holding the write lock waits out every call in progress and blocks new ones until the
        /// sweep ends.
        /// </summary>
        private void RemoveOldCacheEntries(object state)
        {
            _globalCacheLock.EnterWriteLock();
            try
            {
                var now = DateTime.UtcNow;
                var lifetime = TimeSpan.FromMilliseconds(CacheEntryLifetimeInCacheMilliseconds);
                // ToList snapshots the expired entries before any removal. Example: with a tick at
                // t=180 s, an entry last accessed at t=100 s has been idle 80 s and is removed,
                // while one accessed at t=150 s is kept.
                foreach (var expiredEntry in _dataContractCache.Where(x => now - x.Value.WhenAccessed > lifetime).ToList())
                {
                    DataContractCacheEntryBase unused;
                    _dataContractCache.TryRemove(expiredEntry.Key, out unused);
                }
            }
            finally
            {
                _globalCacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Disposes the lock and the timer; populating tasks that are still running are not waited
        /// for.
        /// </summary>
        public void Dispose()
        {
            _globalCacheLock?.Dispose();
            _cleanCacheTimer?.Dispose();
        }
    }
}

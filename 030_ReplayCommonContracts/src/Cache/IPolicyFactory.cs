/*
 * Builds cache item policies from an update function and a period, given either fixed or as a
 * function. Optional callbacks take two T values and an Exception.
 */
using System;
using System.Runtime.Caching;

namespace Replay.Common.Contracts.Cache
{
    public interface IPolicyFactory
    {
        CacheItemPolicy Create<T>(Func<T> updateFunc, TimeSpan updatePeriod, IMonitorFactory monitorFactory, Action<T, T> comparingAction = null, Action<Exception> resultAction = null);

        CacheItemPolicy Create<T>(Func<T> updateFunc, Func<TimeSpan> updatePeriod, IMonitorFactory monitorFactory, Action<T, T> comparingAction = null, Action<Exception> resultAction = null);
    }
}

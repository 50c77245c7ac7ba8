/*
 * Creates a System.Runtime.Caching change monitor for a given update period.
 */
using System;
using System.Runtime.Caching;

namespace Replay.Common.Contracts.Cache
{
    public interface IMonitorFactory
    {
        ChangeMonitor Create(TimeSpan updatePeriod);
    }
}

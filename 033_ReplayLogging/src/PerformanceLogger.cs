/*
 * A Logger that writes to the NLog logger named "Performance." plus the wrapped logger's name, and
 * keeps the counters and child loggers it creates in lists guarded by one lock. StartOperation
 * logs through this logger. A child wraps the same NLog logger and appends its formatted name to
 * the host name, so "Host" with ("Job{0}", 3) becomes "Host.Job3". Dispose calls Report.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

using NLog;

namespace Replay.Logging
{
  internal class PerformanceLogger : Logger, IPerformanceLogger
  {
    private readonly NLog.Logger _logger;

    // "Host" name for this logger
    private readonly string _name;

    private object _lock;

    private List<PerformanceCounter> _counters;

    private List<PerformanceLogger> _childLoggers;

    public PerformanceLogger(NLog.Logger logger, string name) : base(LogManager.GetLogger("Performance." + logger.Name))
    {
      _logger = logger;

      _name = name;

      _lock = new object();
      _counters = new List<PerformanceCounter>();
      _childLoggers = new List<PerformanceLogger>();
    }

    public IPerformanceCounter CreateCounter(string name, string units, CounterFlags flags)
    {
      var counter = new PerformanceCounter(name, units, flags);

      lock (_lock)
      {
        _counters.Add(counter);
      }

      return counter;
    }

    public IDisposable StartOperation(string name)
    {
      return new Operation(this, name);
    }

    public IPerformanceLogger CreateChildPerformanceLogger(string name, params object[] args)
    {
      var child = new PerformanceLogger(_logger, _name + "." + string.Format(CultureInfo.InvariantCulture, name, args));

      lock (_lock)
      {
        _childLoggers.Add(child);
      }

      return child;
    }

    public void Report()
    {
      
    }

    public void Dispose()
    {
      Report();
    }
  }
}

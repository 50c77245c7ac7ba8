/*
 * Logs a start message when created and, on Dispose, an end message with the time elapsed since
 * then, so it brackets a using block.
 */
using System;
using System.Diagnostics;

namespace Replay.Logging
{
  internal class Operation : IDisposable
  {
    private readonly ILogger _logger;

    private readonly string _name;

    private Stopwatch _sw;

    public Operation(ILogger logger, string name)
    {
      _logger = logger;
      _name = name;
      _sw = new Stopwatch();
      _sw.Start();
      _logger.Info("Operation '{0}' started", name);
    }

    public void Dispose()
    {
      _sw.Stop();
      _logger.Info("Operation '{0}' ended after {1}", _name, _sw.Elapsed);
    }
  }
}

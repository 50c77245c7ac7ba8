using System;
using System.Diagnostics;
using Replay.Logging;

namespace Replay.Common.Implementation.Utilities.TimeManagement
{
    /// <summary>
    /// Times the work from construction to Dispose, and logs how long it took and at what rate the
    /// given number of bytes went through.
    /// </summary>
    public sealed class AutoStopwatch : IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly string _operation;
        private readonly ulong _bytes;
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        public AutoStopwatch(string operation, ulong bytes)
        {
            _operation = operation;
            _bytes = bytes;
        }

        public void Dispose()
        {
            _stopwatch.Stop();
            var seconds = _stopwatch.Elapsed.TotalSeconds;
            var megabytesPerSecond = seconds > 0 ? _bytes / seconds / (1024 * 1024) : 0;
            _logger.Debug("{0}: {1} bytes in {2}, {3:F1} MB/s", _operation, _bytes, _stopwatch.Elapsed, megabytesPerSecond);
        }
    }
}

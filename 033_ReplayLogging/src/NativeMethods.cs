using System.Diagnostics;

namespace Replay.Logging
{
  /// <summary>
  /// Uses Stopwatch in place of the Win32 calls, so both methods always succeed, with timestamps in
  /// Stopwatch ticks.
  /// </summary>
  internal static class NativeMethods
  {
    /// <summary>
    /// Minimal cross-plaftorm version of QueryPerformanceCounter
    /// </summary>
    public static bool QueryPerformanceCounter(out long performance)
    {
      performance = Stopwatch.GetTimestamp();
      return true;
    }

    /// <summary>
    /// Minimal cross-plaftorm version of QueryPerformanceFrequency
    /// </summary>
    public static bool QueryPerformanceFrequency(out long frequency)
    {
      frequency = Stopwatch.Frequency;
      return true;
    }
  }
}

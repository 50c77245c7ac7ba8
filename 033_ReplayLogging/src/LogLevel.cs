/*
 * Wraps the six NLog levels in fixed instances. The constructor is private, so callers can only
 * choose one of these, and the assembly reads the wrapped NLog level through NLogLevel.
 */
namespace Replay.Logging
{
  public class LogLevel
  {
    public static readonly LogLevel Trace = new LogLevel(NLog.LogLevel.Trace);
    public static readonly LogLevel Debug = new LogLevel(NLog.LogLevel.Debug);
    public static readonly LogLevel Warn = new LogLevel(NLog.LogLevel.Warn);
    public static readonly LogLevel Info = new LogLevel(NLog.LogLevel.Info);
    public static readonly LogLevel Error = new LogLevel(NLog.LogLevel.Error);
    public static readonly LogLevel Fatal = new LogLevel(NLog.LogLevel.Fatal);

    private readonly NLog.LogLevel _level;

    private LogLevel(NLog.LogLevel level)
    {
      _level = level;
    }

    internal NLog.LogLevel NLogLevel
    {
      get
      {
        return _level;
      }
    }
  }
}

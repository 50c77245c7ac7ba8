using System;

namespace Replay.Logging
{
    /// <summary>
    /// A named logger; the level methods format their message with the given arguments.
    /// </summary>
    public interface ILogger
    {
        string Name { get; }

        ILoggerFactory Factory { get; }

        bool IsTraceEnabled { get; }
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }

        IPerformanceLogger CreatePerformanceLogger(string name, params object[] args);

        bool IsEnabled(LogLevel level);

        void Log(LogLevel level, string message, params object[] args);
        void Log(LogLevel level, string message);
        void Log<T1>(LogLevel level, string message, T1 arg1);
        void Log<T1, T2>(LogLevel level, string message, T1 arg1, T2 arg2);
        void Log<T1, T2, T3>(LogLevel level, string message, T1 arg1, T2 arg2, T3 arg3);
        void Log<T1, T2, T3, T4>(LogLevel level, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        void LogException(LogLevel level, Exception exception, string message, params object[] args);
        void LogException(LogLevel level, Exception exception, string message);
        void LogException<T1>(LogLevel level, Exception exception, string message, T1 arg1);
        void LogException<T1, T2>(LogLevel level, Exception exception, string message, T1 arg1, T2 arg2);
        void LogException<T1, T2, T3>(LogLevel level, Exception exception, string message, T1 arg1, T2 arg2, T3 arg3);
        void LogException<T1, T2, T3, T4>(LogLevel level, Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        void Trace(string message, params object[] args);
        void Trace(string message);
        void Trace<T1>(string message, T1 arg1);
        void Trace<T1, T2>(string message, T1 arg1, T2 arg2);
        void Trace<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3);
        void Trace<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        void TraceException(Exception exception, string message, params object[] args);
        void TraceException(Exception exception, string message);
        void TraceException<T1>(Exception exception, string message, T1 arg1);
        void TraceException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2);
        void TraceException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3);
        void TraceException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        void Debug(string message, params object[] args);
        void Debug(string message);
        void Debug<T1>(string message, T1 arg1);
        void Debug<T1, T2>(string message, T1 arg1, T2 arg2);
        void Debug<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3);
        void Debug<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        void DebugException(Exception exception, string message, params object[] args);
        void DebugException(Exception exception, string message);
        void DebugException<T1>(Exception exception, string message, T1 arg1);
        void DebugException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2);
        void DebugException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3);
        void DebugException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        void Info(string message, params object[] args);
        void Info(string message);
        void Info<T1>(string message, T1 arg1);
        void Info<T1, T2>(string message, T1 arg1, T2 arg2);
        void Info<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3);
        void Info<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        void InfoException(Exception exception, string message, params object[] args);
        void InfoException(Exception exception, string message);
        void InfoException<T1>(Exception exception, string message, T1 arg1);
        void InfoException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2);
        void InfoException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3);
        void InfoException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        void Warn(string message, params object[] args);
        void Warn(string message);
        void Warn<T1>(string message, T1 arg1);
        void Warn<T1, T2>(string message, T1 arg1, T2 arg2);
        void Warn<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3);
        void Warn<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        void WarnException(Exception exception, string message, params object[] args);
        void WarnException(Exception exception, string message);
        void WarnException<T1>(Exception exception, string message, T1 arg1);
        void WarnException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2);
        void WarnException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3);
        void WarnException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        void Error(string message, params object[] args);
        void Error(string message);
        void Error<T1>(string message, T1 arg1);
        void Error<T1, T2>(string message, T1 arg1, T2 arg2);
        void Error<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3);
        void Error<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        void ErrorException(Exception exception, string message, params object[] args);
        void ErrorException(Exception exception, string message);
        void ErrorException<T1>(Exception exception, string message, T1 arg1);
        void ErrorException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2);
        void ErrorException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3);
        void ErrorException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

        void Fatal(string message, params object[] args);
        void Fatal(string message);
        void Fatal<T1>(string message, T1 arg1);
        void Fatal<T1, T2>(string message, T1 arg1, T2 arg2);
        void Fatal<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3);
        void Fatal<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        void FatalException(Exception exception, string message, params object[] args);
        void FatalException(Exception exception, string message);
        void FatalException<T1>(Exception exception, string message, T1 arg1);
        void FatalException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2);
        void FatalException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3);
        void FatalException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4);
    }
}

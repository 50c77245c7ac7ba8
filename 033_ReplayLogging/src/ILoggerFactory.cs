using System;

namespace Replay.Logging
{
    /// <summary>
    /// Hands out loggers and owns the logging configuration they write through.
    /// </summary>
    public interface ILoggerFactory
    {
        string LogFilePath { get; }

        ILogger GetLogger(Type type);

        ILogger GetLogger(string name);

        ILogger GetCurrentClassLogger();

        void Flush();
    }
}

/*
 * Serves diagnostic requests for the running agent. It copies the current log file into a stream
 * the caller supplies, and it asks its own process to restart by sending itself a signal. The
 * constructor arguments are not stored.
 */
using System;
using System.IO;
using Replay.Common.Contracts.Diagnostics;
using Replay.Common.Contracts.Metadata;
using Replay.Logging;

namespace Replay.Common.Implementation.Diagnostics
{
    public partial class DiagnosticsService : IDiagnosticsService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public DiagnosticsService(IOutOfProcRunner outOfProcRunner, IServiceControl serviceControl, ICoreMetadataService coreMetadataService)
        {
        }

        public DiagnosticsService()
        {
        }

        public void GetLog(Stream logStream)
        {
            // Uses the log path configured in the logging factory. A null path means no file
            // target, and the stream is then left unwritten.
            GetLog(LoggerFactory.Instance.LogFilePath, logStream);
        }

        public ServerComponentStatus GetAggregateStatus()
        {
            // Always throws, so callers get no aggregate status from this service.
            throw new NotSupportedException();
        }

        public static void GetLog(string logFilePath, Stream logStream)
        {
            if (logFilePath == null)
            {
                _logger.Warn(@"The logging subsystem is not configured to write to a log file");
                return;
            }
            // Both early returns only log a warning, so the caller sees the same untouched stream
            // as it would for an empty log.
            if (!File.Exists(logFilePath))
            {
                _logger.Warn(@"Log file does not exist");
                return;
            }
            _logger.Info(@"Returning contents of log file '{0}'", logFilePath);
            // Flushes buffered log entries first, so the copy includes the lines written just
            // before the call.
            NLog.LogManager.Flush();
            // FileShare.ReadWrite lets the file open while the logger still holds it for writing;
            // a narrower share mode could fail with a sharing violation.
            using (var fileStream = File.Open(logFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Copies from the file's start into logStream at its current position; the caller
                // keeps ownership of logStream, which is not closed here.
                fileStream.CopyTo(logStream);
            }
        }

        public string Crash()
        {
            return String.Empty;
        }

        /// <summary>
        /// Asks this agent process to stop once its running work is done (SIGUSR1, as the program
        /// handles it); the service manager then starts it again.
        /// </summary>
        public void RestartService()
        {
            _logger.Info(@"Restart requested, stopping the agent after the current work");
            Mono.Unix.Native.Syscall.kill(Mono.Unix.Native.Syscall.getpid(), Mono.Unix.Native.Signum.SIGUSR1);
        }
    }
}

/*
 * Forwards status lines to the supplied logger: normal lines and child process lines at Debug
 * level, errors at Error level. Child process lines use the ChildProcessStatus template, with the
 * current time and the status as arguments. The logger is not disposed here, and the Dispose(bool)
 * hook is empty.
 */
using System;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Logging;

namespace Replay.Common.Implementation.Utilities.StatusWriter
{
    public class StatusWriterLogger : IStatusWriter
    {
        private readonly ILogger _logger;

        public StatusWriterLogger(ILogger logger)
        {
            _logger = logger;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void WriteStatus(string status)
        {
            _logger.Debug(status);
        }

        public void WriteErrorStatus(string status)
        {
            _logger.Error(status);
        }

        public void WriteChildProcessStatus(string status)
        {
            _logger.Debug(UtilitiesLocalization.ChildProcessStatus, DateTime.Now, status);
        }

        #region IStatusWriter implementation

        public void Flush()
        {
            // no need to
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            
        }
    }
}

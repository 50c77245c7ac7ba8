/*
 * Collects status lines in two StringBuilders supplied by the caller, normal lines in output and
 * errors in errorOutput, each ending with a newline. Child process status throws
 * NotSupportedException. Dispose only sets a flag, so the builders stay usable and later writes
 * still append.
 */
using System;
using System.Text;
using Replay.Common.Contracts.Utilities.StatusWriter;

namespace Replay.Common.Implementation.Utilities.StatusWriter
{
    public class StatusWriterString : IStatusWriter
    {
        private readonly StringBuilder _output;
        private readonly StringBuilder _errorOutput;
        private bool _disposed;

        public StatusWriterString(StringBuilder output, StringBuilder errorOutput)
        {
            _output = output;
            _errorOutput = errorOutput;
        }

        public void WriteStatus(string status)
        {
            _output.AppendLine(status);        
        }

        public void WriteErrorStatus(string status)
        {
            _errorOutput.AppendLine(status);        
        }

        public void WriteChildProcessStatus(string status)
        {
            throw new NotSupportedException();
        }

        public void Flush()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _disposed = true;
            }
        }
    }
}

/*
 * Sends each status line to both a console writer and a file writer opened on the given path. The
 * lock makes each call reach both targets before another call starts, so the console and the file
 * see lines in the same order. Dispose releases each writer once and nulls its field, so a second
 * Dispose does nothing.
 */
using Replay.Common.Contracts.Utilities.StatusWriter;

namespace Replay.Common.Implementation.Utilities.StatusWriter
{
    public sealed class StatusWriterComposite : IStatusWriter
    {
        private IStatusWriter _statusWriterConsole;
        private IStatusWriter _statusWriterFile;
        private readonly object _lock = new object();

        public StatusWriterComposite(string file)
        {
            _statusWriterConsole = new StatusWriterConsole();
            _statusWriterFile = new StatusWriterFile(file);
        }

        public void WriteStatus(string status)
        {
            lock (_lock)
            {
                // The console is written first; if it throws, the file misses that line.
                _statusWriterConsole.WriteStatus(status);
                _statusWriterFile.WriteStatus(status);
            }
        }

        public void WriteErrorStatus(string status)
        {
            lock (_lock)
            {
                _statusWriterConsole.WriteErrorStatus(status);
                _statusWriterFile.WriteErrorStatus(status);
            }
        }

        public void WriteChildProcessStatus(string status)
        {
            lock (_lock)
            {
                _statusWriterConsole.WriteChildProcessStatus(status);
                _statusWriterFile.WriteChildProcessStatus(status);
            }
        }

        public void Flush()
        {
            lock (_lock)
            {
                _statusWriterConsole.Flush();
                _statusWriterFile.Flush();
            }
        }

        public void Dispose()
        {
            if (_statusWriterConsole != null)
            {
                _statusWriterConsole.Dispose();
                _statusWriterConsole = null;
            }

            if (_statusWriterFile != null)
            {
                _statusWriterFile.Dispose();
                _statusWriterFile = null;
            }
        }
    }
}

/*
 * Appends localized, time-stamped status lines to a text file. The StreamWriter opens the file in
 * append mode, which keeps earlier content, and holds it open until Dispose. Each write fills an
 * UtilitiesLocalization template with DateTime.Now and the status text through SafeFormatter.
 * Output is buffered, so lines may not reach the file until Flush or Dispose.
 */
using System;
using System.IO;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Localization.Base.Contracts;

namespace Replay.Common.Implementation.Utilities.StatusWriter
{
    public sealed class StatusWriterFile : IStatusWriter
    {
        private StreamWriter _textWriter;

        public StatusWriterFile(string file)
        {
            _textWriter = new StreamWriter(file, true);
        }

        public void WriteStatus(string status)
        {
            var message = SafeFormatter.Format(
                UtilitiesLocalization.Culture,
                // ReSharper disable once PossibleNullReferenceException
                UtilitiesLocalization.ProcessStatusInfo,
                DateTime.Now,
                status);

            _textWriter.WriteLine(message);
        }

        public void WriteErrorStatus(string status)
        {
            var message = SafeFormatter.Format(
                UtilitiesLocalization.Culture,
                // ReSharper disable once PossibleNullReferenceException
                UtilitiesLocalization.ProcessStatusError,
                DateTime.Now,
                status);

            _textWriter.WriteLine(message);
        }

        public void WriteChildProcessStatus(string status)
        {
            var message = SafeFormatter.Format(
                UtilitiesLocalization.Culture,
                UtilitiesLocalization.ChildProcessStatus,
                DateTime.Now,
                status);

            _textWriter.WriteLine(message);
        }

        public void Flush()
        {
            _textWriter.Flush();
        }

        public void Dispose()
        {
            if (_textWriter != null)
            {
                // Disposing flushes and closes the file, and the null check makes a repeated
                // Dispose harmless; writes after it throw NullReferenceException.
                _textWriter.Dispose();
                _textWriter = null;
            }
        }
    }
}

/*
 * Chooses a status writer by argument type. A file name gives combined console and file output, a
 * logger gives logger output, and two string builders collect normal and error lines in memory.
 */
using System.Text;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Logging;

namespace Replay.Common.Implementation.Utilities.StatusWriter
{
    public class StatusWriterFactory : IStatusWriterFactory
    {
        public IStatusWriter Create(string logFileName)
        {
            return new StatusWriterComposite(logFileName);
        }

        public IStatusWriter Create(ILogger logger)
        {
            return new StatusWriterLogger(logger);
        }

        public IStatusWriter Create(StringBuilder output, StringBuilder errorOutput)
        {
            return new StatusWriterString(output, errorOutput);
        }
    }
}

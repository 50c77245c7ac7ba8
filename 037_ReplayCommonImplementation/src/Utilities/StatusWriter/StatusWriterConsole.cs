/*
 * Writes colored status lines to standard output: green for info, red for errors and white for
 * child process output. Each line is prefixed with its kind and the local DateTime.Now, formatted
 * in the invariant culture. ConsoleColorChanger resets the colors after every line, and Flush and
 * Dispose have nothing to do.
 */
using System;
using System.Globalization;
using Replay.Common.Contracts.Utilities.StatusWriter;

namespace Replay.Common.Implementation.Utilities.StatusWriter
{
    public sealed class StatusWriterConsole : IStatusWriter
    {
        public void WriteStatus(string status)
        {
            using(var consoleColorChanger = new ConsoleColorChanger(ConsoleColor.Green))
            {
                Console.WriteLine(String.Format(CultureInfo.InvariantCulture, "Info - {0} - {1}", DateTime.Now, status));
            }
        }

        public void WriteErrorStatus(string status)
        {
            using(var consoleColorChanger = new ConsoleColorChanger(ConsoleColor.Red))
            {
                Console.WriteLine(String.Format(CultureInfo.InvariantCulture, "Error - {0} - {1}", DateTime.Now, status));
            }
        }

        public void WriteChildProcessStatus(string status)
        {
            using(var consoleColorChanger = new ConsoleColorChanger(ConsoleColor.White))
            {
                Console.WriteLine(String.Format(CultureInfo.InvariantCulture, "Child process status - {0} - {1}", DateTime.Now, status));
            }
        }

        public void Flush()
        {
        }

        public void Dispose()
        {
        }
    }
}

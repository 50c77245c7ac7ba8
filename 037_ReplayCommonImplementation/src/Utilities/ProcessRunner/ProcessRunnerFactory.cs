using System.Diagnostics;
using Replay.Common.Contracts.Utilities.ProcessRunner;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Common.Implementation.Utilities.StatusWriter;

namespace Replay.Common.Implementation.Utilities.ProcessRunner
{
    /// <summary>
    /// Factory class to create <see cref="ProcessRunner"/> instances.
    /// </summary>
    public class ProcessRunnerFactory : IProcessRunnerFactory
    {
        /// <summary>
        /// Create a new <see cref="ProcessRunner"/>
        /// </summary>
        /// <param name="processStartInfo">start info of the process</param>
        /// <param name="statusWriter">status writer of the process</param>
        /// <param name="runAsActiveUser">run as active user</param>
        /// <returns>created <see cref="ProcessRunner"/>instance</returns>
        public IProcessRunner Create(ProcessStartInfo processStartInfo, IStatusWriter statusWriter, bool runAsActiveUser = false)
        {
            // Chosen by runtime type: StatusWriterString and its subclasses get raw-line
            // ProcessRunnerEx. Any other writer, including null, gets the formatted base runner.
            IProcessRunner processRunner =
                   statusWriter is StatusWriterString ?
                      new ProcessRunnerEx(processStartInfo, statusWriter)
                    : new ProcessRunner(processStartInfo, statusWriter);

            return processRunner;
        }
    }
}

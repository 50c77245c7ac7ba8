/*
 * Runs one Exchange cmdlet and returns its results as a name-to-value dictionary, with
 * propertiesToGet defaulting to null, or runs a script file locally or in a remote runspace.
 */
namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Collections.Generic;
    using System.Threading;

    public interface IPowerShellInteractor
    {
        Dictionary<string, object> RunSingleCmdletForExchange(
            string cmdlet,
            Dictionary<string, object> parameters,
            IEnumerable<string> propertiesToGet = null);

        void RunPowerShellScriptFromFile(
            string filePath,
            Dictionary<string, object> parameters,
            bool isRunInRemoteRunspace,
            CancellationToken cancellationToken);
    }
}

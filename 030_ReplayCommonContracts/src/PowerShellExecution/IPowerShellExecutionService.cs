/*
 * Runs the script picked by ScriptName with named parameters and a cancellation token, either from
 * file or on an exported VM; only the second form takes ignoreException.
 */
namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Collections.Generic;
    using System.Threading;

    public interface IPowerShellExecutionService
    {
        void RunPowerShellScriptFromFile(
            ScriptName scriptName,
            Dictionary<string, object> parameters,
            CancellationToken cancellationToken);

        void RunPowerShellScriptOnExportedVM(
            ScriptName scriptName,
            Dictionary<string, object> parameters,
            bool ignoreException,
            CancellationToken cancellationToken);
    }
}

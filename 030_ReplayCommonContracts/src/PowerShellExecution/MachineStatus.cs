/*
 * Three stages: not exported, exported, and exported with the script run.
 */
namespace Replay.Common.Contracts.PowerShellExecution
{
    public enum MachineStatus
    {
        NotExported = 0,

        Exported = 1,

        ExportedAndScriptWasExecuted = 2
    }
}

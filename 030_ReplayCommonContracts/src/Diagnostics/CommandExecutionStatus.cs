/*
 * Execution states of a command, with NotStarted as the zero default.
 */
namespace Replay.Common.Contracts.Diagnostics
{
    public enum CommandExecutionStatus
    {
        NotStarted = 0,

        InProgress = 1,

        Success = 2,

        Error = 3,

        Unknown = 4,
    }
}

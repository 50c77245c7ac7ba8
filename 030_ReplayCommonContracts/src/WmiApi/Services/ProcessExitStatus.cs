/*
 * Settable record of a process's exit status, its parent and own identifiers, and its name.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Services
{
    public class ProcessExitStatus
    {
        public UInt32 ExitStatus { get; set; }

        public UInt32 ParentProcessId { get; set; }

        public UInt32 ProcessId { get; set; }
        public string ProcessName { get; set; }
    }
}

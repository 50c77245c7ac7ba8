/*
 * Settable record of a process identifier, name and command line.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Services
{
    public class ProcessInfo
    {
        public UInt32 ProcessId { get; set; }

        public String Name { get; set; }

        public String CommandLine { get; set; }
    }
}

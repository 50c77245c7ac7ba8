/*
 * Settable pair of a computer's manufacturer and model strings.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public class ComputerSystemInfo
    {
        public String Manufacturer { get; set; }
        public String Model { get; set; }
    }
}

/*
 * Settable pair of a current and a previous epoch number, with no checks.
 */
using System;

namespace Replay.Common.Contracts.Drivers
{
    public class EpochNumbers
    {
        public UInt32 EpochNumber { get; set; }

        public UInt32 PreviousEpochNumber { get; set; }
    }
}

/*
 * Bit flags, so Ccr and Scc can combine: both set gives 3.
 */
using System;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    [Flags]
    public enum ExchangeHighAvailabilityFeatures
    {
        None = 0, // 00b
        Ccr = 1, // 01b
        Scc = 2 // 10b
    }
}

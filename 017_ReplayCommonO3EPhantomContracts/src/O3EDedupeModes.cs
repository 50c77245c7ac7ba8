/*
 * Dedupe modes Auto 0, Optimized 1, PassThrough 2 and Extreme 4; the upper-case names alias 1 and
 * 2.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;

    [Flags]
    public enum O3EDedupeModes
    {
        Auto,
        Optimized,
        PassThrough,
        Extreme = 4,
        CLIENT_SIDE_DEDUPE = Optimized,
        SERVER_SIDE_DEDUPE = PassThrough
    }
}

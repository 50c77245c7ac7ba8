/*
 * Record check error bits that can combine, for example BlockNotAligned | ChecksumMismatch = 9.
 */
namespace Replay.Common.O3E.Phantom.Contracts.DvmCompatibility
{
    using System;

    [Flags]
    public enum O3EErrorCodes
    {
        NoError =  0,
        BlockNotAligned = 1,
        UnknownError = 4,
        ChecksumMismatch = 8,
        HashMismatch = 16
    }
}

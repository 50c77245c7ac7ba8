/*
 * Bit flags combined with | that describe how records are stored and what kind of RPFS content
 * they hold.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    [Flags]
    public enum Modes
    {
        None = 0,

        Dedupe = 1 << 0,
        Compress = 1 << 1,
        Encrypt = 1 << 2,

        RpfsInode = 1 << 3,
        RpfsIndirect = 1 << 4,
        RpfsData = 1 << 5,
        Recovered = 1 << 6,
        Valid = 1 << 7,
        /// <summary>
        /// The combined values work out as DedupeAndCompress = 1 | 2 = 3 and Rpfs = 8 | 16 | 32 =
        /// 56.
        /// </summary>
        DedupeAndCompress = Dedupe | Compress,
        Rpfs = RpfsInode | RpfsIndirect | RpfsData
    }
}

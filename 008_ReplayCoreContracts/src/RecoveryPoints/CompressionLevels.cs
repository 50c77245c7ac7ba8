/*
 * Compress and Dedupe bits; CompressAndDedupe sets both, giving value 3.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
	using System;

	[Flags]
    public enum CompressionLevels
    {
        None = 0
        ,Compress = 1
        ,Dedupe = 2
        ,CompressAndDedupe = Compress | Dedupe
    }
}

using System;

namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    /// <summary>
    /// RecoveryPointsCheckTargets
    /// </summary>
    [Flags]
    public enum RecoveryPointsCheckTargets
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Mount
        /// </summary>
        Mount = 1,

        /// <summary>
        /// Read keys
        /// </summary>
        ReadKeys = 2,

        /// <summary>
        /// Read data
        /// </summary>
        ReadData = 4,

        /// <summary>
        /// Check disk
        /// </summary>
        CheckDisk = 8,

        /// <summary>
        /// Check orphaned
        /// </summary>
        CheckOrphaned = 16,

        /// <summary>
        /// Check reference counters
        /// </summary>
        CheckReferenceCounters = 32,

        /// <summary>
        /// Fix
        /// </summary>
        Fix = 1024,

        /// <summary>
        /// Delete orphaned
        /// </summary>
        DeleteOrphaned = 2048,

        /// <summary>
        /// Calculate MD5
        /// </summary>
        CalculateMD5Digest = 4096,

        /// <summary>
        /// Dump record crypto digest
        /// </summary>
        DumpRecordCryptoDigest = 8192,

        /// <summary>
        /// Read all items
        /// </summary>
        ReadAll = 6,
    }
}

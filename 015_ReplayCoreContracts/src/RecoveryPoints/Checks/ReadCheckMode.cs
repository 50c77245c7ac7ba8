using System;

namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    /// <summary>
    /// ReadCheckMode
    /// </summary>
    public enum ReadCheckMode
    {
        /// <summary>
        /// Check all blocks for corruption and read errors
        /// </summary>
        CheckAll = 0,

        /// <summary>
        /// Detect corrupted blocks, ignore read errors
        /// </summary>
        DetectCorruption,
    }

    /// <summary>
    /// ReadCheckTargets
    /// </summary>
    [Flags]
    public enum ReadCheckTargets
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Keys
        /// </summary>
        Keys = 2,

        /// <summary>
        /// Data
        /// </summary>
        Data = 4,

        /// <summary>
        /// Reference counters
        /// </summary>
        ReferenceCounters = 32,
    }
}

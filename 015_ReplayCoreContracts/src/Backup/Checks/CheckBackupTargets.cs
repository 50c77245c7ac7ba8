using System;

namespace Replay.Core.Contracts.Backup.Checks
{
    /// <summary>
    /// What type of checks we need to run during CheckBackup job.
    /// </summary>
    [Flags]
    public enum CheckBackupTargets
    {
        /// <summary>
        /// Flags can be combined, for example Structure | Checksum = 5; None means run no checks.
        /// </summary>
        None = 0,
        /// <summary>
        /// All elements are in place and have correct format.
        /// </summary>
        Structure = 1,
        /// <summary>
        /// Databse contain valid nearest offsets, rps in database are reliable.
        /// </summary>
        IndexOffsets = 2,
        /// <summary>
        /// Extent has valid checksum, read extents can correctly extract full image
        /// </summary>
        Checksum = 4,
        /// <summary>
        /// Extent is not damaged, its size is valid and create only for existing volumes.
        /// </summary>
        DataSize = 8
    }
}

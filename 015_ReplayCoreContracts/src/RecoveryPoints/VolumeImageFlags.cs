using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// VolumeImageFlags
    /// </summary>
    [Flags]
    public enum VolumeImageFlags : long
    {
        /// <summary>
        /// No flags
        /// </summary>
        None = 0,

        /// <summary>
        /// ExchangeAssurancePackAuthorized
        /// </summary>
        ExchangeAssurancePackAuthorized = 1,

        /// <summary>
        /// Rolled up
        /// </summary>
        RolledUp = 4,

        /// <summary>
        /// Resync
        /// </summary>
        Resync = 8,
    }
}

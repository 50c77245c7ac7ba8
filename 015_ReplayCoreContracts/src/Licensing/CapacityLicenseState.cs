namespace Replay.Core.Contracts.Licensing
{
    using System;

    /// <summary>
    /// Enum with all possible states of capacity license constraint.
    /// </summary>
    public enum CapacityLicenseState
    {
        /// <summary>
        /// Capacity usages in the normal limits.
        /// </summary>
        Normal,

        /// <summary>
        /// Capacity usage is close to hard limit.
        /// </summary>
        AlmostExceeded,

        /// <summary>
        /// Capacity usage just exceeded its hard limit.
        /// </summary>
        JustExceeded,

        /// <summary>
        /// Capacity usage exceed its hard limit and some operations become blocked.
        /// </summary>
        ExceededAndBlocked
    }
}

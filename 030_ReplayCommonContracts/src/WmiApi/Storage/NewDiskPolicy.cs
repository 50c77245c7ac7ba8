using System;

namespace Replay.Common.Contracts.WmiApi.Storage
{
    /// <summary>
    /// Represents the new disk policy for a host.
    /// </summary>
    public enum NewDiskPolicy : UInt16
    {
        /// <summary>
        /// An unknown policy state.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Brings disks that are read/write online.
        /// </summary>
        OnlineAll = 1,

        /// <summary>
        /// Offlines disks on a shared bus that are read/write by default.
        /// </summary>
        OfflineShared = 2,

        /// <summary>
        /// Offlines all disks that are read/write by default.
        /// </summary>
        OfflineAll = 3,

        /// <summary>
        /// Offlines all internal disks that are read/write by default.
        /// </summary>
        OfflineInternal = 4
    }
}

namespace Replay.Common.Contracts.TevoLib
{
    using System;

    /// <summary>
    /// Flags or composite flags which describe a Cluster Shared Volume's fault state.
    /// </summary>
    [Flags]
    public enum CsvFaultState
    {
        /// <summary>
        /// No fault.
        /// </summary>
        NoFaults = 0x00,
        /// <summary>
        /// Direct IO is disabled.
        /// </summary>
        NoDirectIO = 0x01,
        /// <summary>
        /// The Cluster Shared Volume has no access.
        /// </summary>
        NoAccess = 0x02,
        /// <summary>
        /// The Cluster Shared Volume is in maintainence case.
        /// </summary>
        InMaintenance = 0x04
    }
}

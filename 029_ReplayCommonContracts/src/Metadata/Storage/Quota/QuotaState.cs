using System;

namespace Replay.Common.Contracts.Metadata.Storage.Quota
{
    /// <summary>
    /// Type of quota state
    /// https://msdn.microsoft.com/en-us/library/windows/desktop/dd184238(v=vs.85).aspx
    /// </summary>
    public enum QuotaState
    {
        /// <summary>
        /// Disable quotas.
        /// </summary>
        Disabled = 0x0,

        /// <summary>
        /// Track quota usage, but do not enforce quota limits.
        /// </summary>
        Tracked = 0x1,

        /// <summary>
        /// Track quota usage and enforce quota limits.
        /// </summary>
        Enforced = 0x2,
    }
}

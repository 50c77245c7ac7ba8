using System.ComponentModel;

namespace Replay.Common.Contracts.WmiApi.Services
{
    /// <summary>
    /// Values are implicit (Unknown = 0 through Paused = 7), so the order is the contract. The
    /// Description text is the display string with spaces added. These values do not follow the
    /// Win32 service-state numbering, where Stopped is 1, so map to it explicitly and never cast.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [Description("Unknown")]
        Unknown,

        /// <summary>
        /// Stopped
        /// </summary>
        [Description("Stopped")]
        Stopped,

        /// <summary>
        /// Start pending
        /// </summary>
        [Description("Start Pending")]
        StartPending,

        /// <summary>
        /// Stop pending
        /// </summary>
        [Description("Stop Pending")]
        StopPending,

        /// <summary>
        /// Running
        /// </summary>
        [Description("Running")]
        Running,

        /// <summary>
        /// Continue pending
        /// </summary>
        [Description("Continue Pending")]
        ContinuePending,

        /// <summary>
        /// Pause pending
        /// </summary>
        [Description("Pause Pending")]
        PausePending,

        /// <summary>
        /// Paused
        /// </summary>
        [Description("Paused")]
        Paused
    }
}

namespace Replay.Core.Contracts.Licensing
{
    /// <summary>
    /// Notification level enum.
    /// </summary>
    public enum LicenseNotificationLevel
    {
        /// <summary>
        /// The warning notification type.
        /// </summary>
        Warning = 0,

        /// <summary>
        /// The error notification type.
        /// </summary>
        Error
    }
}

namespace Replay.Core.Contracts.Events.Notificators
{
    /// <summary>
    /// Notificator state.
    /// </summary>
    public enum NotificatorState
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// Notificator is starting.
        /// </summary>
        Starting,
        /// <summary>
        /// Notificator is running.
        /// </summary>
        Running,
        /// <summary>
        /// Notificator is stopping.
        /// </summary>
        Stopping,
        /// <summary>
        /// Notificator has been stopped.
        /// </summary>
        Stopped,
        /// <summary>
        /// Notificator is disabeld.
        /// </summary>
        Disabled
    }
}

namespace Replay.Core.Contracts.Events.Notificators
{
    /// <summary>
    /// Interface for event logger notificator that logs events to file.
    /// </summary>
    public interface IFileEventsLogger
    {
        /// <summary>
        /// Writes one event to the file log; returns nothing, so callers get no success result.
        /// </summary>
        void LogEvent(IEvent eventObject);
    }
}

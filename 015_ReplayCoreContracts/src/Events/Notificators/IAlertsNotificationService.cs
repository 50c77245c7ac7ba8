namespace Replay.Core.Contracts.Events.Notificators
{
    using System;
    using ServiceHost.Contracts.Services;

    /// <summary>
    /// Contains methods and properties for creating alerts and storing them.
    /// </summary>
    public interface IAlertsNotificationService : IService, IDisposable
    {
        /// <summary>
        /// Adds the event.
        /// </summary>
        /// <param name="eventObject">The event object.</param>
        void AddEvent(IEvent eventObject);

        /// <summary>
        /// Refreshes the alert's notification settings.
        /// </summary>
        void RefreshSettings();
    }
}

namespace Replay.Core.Contracts.Events.Notificators
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Configuration;

    /// <summary>
    /// Represents an component with alert notifications.
    /// </summary>
    public interface IAlertsNotificator : IDisposable
    {
        /// <summary>
        /// Occurs when notification failed.
        /// </summary>
        event ThreadExceptionEventHandler NotificationFailed;


        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsEnabled { get; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        NotificatorState State { get; }

        /// <summary>
        /// Adds the alert.
        /// </summary>
        /// <param name="alert">The alert.</param>
        void AddAlert(IEvent alert);

        /// <summary>
        /// Refreshes the settings.
        /// </summary>
        /// <param name="generalSettings">The general alert settings.</param>
        /// <param name="coreSettings">The core settings.</param>
        /// <param name="agentsSettings">The agents settings.</param>
        void RefreshSettings(CoreAlertsSettings generalSettings,
                             IEnumerable<AlertNotificationGroup> coreSettings,
                             IDictionary<Guid, IEnumerable<AlertNotificationGroup>> agentsSettings);
    }
}

using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email;
using System;
using Replay.Core.Contracts.Events.Configuration;

namespace Replay.Core.Contracts.Events.Notificators
{
    /// <summary>
    /// Interface for the email notificator service.
    /// </summary>
    public interface IEmailNotificator : IAlertsNotificator, IDisposable
    {
        /// <summary>
        /// Sends a test email to the specified email address using the provided SMTP settings
        /// </summary>
        void SendTestEmail(SendTestEventEmailRequest request);

        /// <summary>
        /// Test the specific email settings.
        /// </summary>
        bool IsEmailTemplateValid(EmailSettings emailSettings);
    }
}

/*
 * Emails service that is configured through EmailsServiceConfiguration and can be backed up. It
 * reads and writes SMTP settings and sends both test and ordinary emails.
 */
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Emails
{
    public interface IEmailsService : IConfigurableService<EmailsServiceConfiguration>, IBackupableService
    {
        bool IsConfigured { get; }

        SmtpServerSettings ReadSmtpServerSettings();

        void WriteSmtpServerSettings(SmtpServerSettings smtpServerSettings);

        void SendTestEmail(SendTestEmailRequest testEmailRequest);

        void SendEmail(SendEmailRequest request);
    }
}

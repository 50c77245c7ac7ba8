/*
 * Declares the client contract for core email setup: sending a test email, checking whether email
 * is configured, and getting or setting the SMTP server settings. Each call has blocking and Task
 * forms.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Emails;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IEmailsManagementCoreClient
	{
		void ResetConnection();
		void SendTestEmail( SendTestEmailRequest request );
		Task StartSendTestEmail( SendTestEmailRequest request );
		bool IsConfigured();
		Task<bool> StartIsConfigured();
		/// <summary>
		/// Even the bool answer is wrapped in CachedResponse, so both read operations here have
		/// knownETag forms, while the test send does not.
		/// </summary>
		CachedResponse<bool> CachedIsConfigured( string knownETag );
		Task<CachedResponse<bool>> StartCachedIsConfigured( string knownETag );
		SmtpServerSettings GetSmtpServerSettings();
		Task<SmtpServerSettings> StartGetSmtpServerSettings();
		CachedResponse<SmtpServerSettings> CachedGetSmtpServerSettings( string knownETag );
		Task<CachedResponse<SmtpServerSettings>> StartCachedGetSmtpServerSettings( string knownETag );
		void SetSmtpServerSettings( SmtpServerSettings settings );
		Task StartSetSmtpServerSettings( SmtpServerSettings settings );
	}
}

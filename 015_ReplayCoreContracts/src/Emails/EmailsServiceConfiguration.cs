/*
 * Serializable holder for the SMTP settings used by the email service.
 */
using System;

namespace Replay.Core.Contracts.Emails
{
	[Serializable]
	public class EmailsServiceConfiguration
	{
		public SmtpServerSettings SmtpServerSettings { get; set; }
	}
}

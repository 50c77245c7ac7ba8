/*
 * Data contract for sending a test email to one address using SMTP settings supplied with the
 * request.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Emails
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "sendTestEmailRequest")]
	public class SendTestEmailRequest
	{
		[DataMember(Name = "settings")]
		public SmtpServerSettings Settings { get; set; }

		[DataMember(Name = "address")]
		public string Address { get; set; }
	}
}

/*
 * Data contract for a request to send one email. It holds the To, CC and Bcc address lists, a
 * subject, a body, and attachments that are kept in memory only.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Emails
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "sendEmailRequest")]
	public class SendEmailRequest
	{
		public SendEmailRequest()
		{
			// These lists start empty so that callers can add addresses straight away, without
			// checking for null first.
			To = new StringCollection();
			CC = new StringCollection();
			Bcc = new StringCollection();
			Attachments = new Collection<AttachmentDescriptor>();
		}

		[DataMember(Name = "to")]
		public StringCollection To { get; set; }

		[DataMember(Name = "cc")]
		public StringCollection CC { get; set; }

		[DataMember(Name = "bcc")]
		public StringCollection Bcc { get; set; }

		[DataMember(Name = "subject")]
		public string Subject { get; set; }

		[DataMember(Name = "body")]
		public string Body { get; set; }

		/// <summary>
		/// This property has no DataMember attribute, so attachment streams stay in the process and
		/// never appear in the serialized contract.
		/// </summary>
		public Collection<AttachmentDescriptor> Attachments { get; set; }
	}
}

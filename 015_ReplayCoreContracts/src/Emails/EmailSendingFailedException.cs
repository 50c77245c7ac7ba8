/*
 * Exception raised when sending email fails, with a list of failed recipients added to the usual
 * message and inner-exception constructors. The protected constructor and GetObjectData support
 * binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Emails
{
	[Serializable]
	public class EmailSendingFailedException : ReplayException
	{
		public IEnumerable<string> FailedRecipients { get; set; }

		public EmailSendingFailedException()
		{
		}

		public EmailSendingFailedException(string message)
			: base(message)
		{
		}

		public EmailSendingFailedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected EmailSendingFailedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The recipients are written under the key FailedRecipients, after the base exception
			// has written its own data.
			info.AddValue("FailedRecipients", FailedRecipients);
		}
	}
}

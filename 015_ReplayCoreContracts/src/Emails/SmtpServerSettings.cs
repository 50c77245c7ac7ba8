/*
 * SMTP connection settings: server, port, credentials, SSL flag, timeout and sender address. The
 * class can be serialized both as a data contract and with the binary formatter.
 */
using System;
using System.Runtime.Serialization;

using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Emails
{
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "emailServerSettings")]
	public class SmtpServerSettings
	{
		public SmtpServerSettings()
		{
			// Port 25 is used unless a caller or the deserialized data sets another value.
			SmtpPort = 25;
			// The arguments are days, hours, minutes and seconds, so the default timeout is 60
			// seconds.
			SmtpTimeout = new TimeSpan(0, 0, 0, 60);
		}

		[DataMember(Name = "smtpServerName")]
		public string SmtpServerName { get; set; }

		[DataMember(Name = "smtpPort")]
		public uint SmtpPort { get; set; }

		[DataMember(Name = "userName")]
		public string UserName { get; set; }

		/// <summary>
		/// The password is marked with EncryptedConfigurationItem and is serialized under the name
		/// encryptedPassword.
		/// </summary>
		[EncryptedConfigurationItem]
		[DataMember(Name = "encryptedPassword")]
		public string EncryptedPassword { get; set; }

		[DataMember(Name = "smtpUseSsl")]
		public bool SmtpUseSsl { get; set; }

		[DataMember(Name = "smtpTimeout")]
		public TimeSpan SmtpTimeout { get; set; }

		[DataMember(Name = "fromAddress")]
		public string FromAddress { get; set; }
	}
}

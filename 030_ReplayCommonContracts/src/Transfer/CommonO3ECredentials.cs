using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Transfer
{
	/// <summary>
	/// Describes common O3E credentials
	/// </summary>
	[Serializable]
	[DataContract(Name = "commonO3ECredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class CommonO3ECredentials
	{
		/// <summary>
		/// Gets or sets the host.
		/// </summary>
		[EncryptedConfigurationItem]
		[DataMember(Name = "host")]
		public string Host { get; set; }

		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		[DataMember(Name = "port")]
		public uint Port { get; set; }

		/// <summary>
		/// Gets or sets the user.
		/// </summary>
		[EncryptedConfigurationItem]
		[DataMember(Name = "user")]
		public string User { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		[EncryptedConfigurationItem]
		[DataMember(Name = "password")]
		public string Password { get; set; }

		/// <summary>
		/// Gets or sets the credential account id.
		/// </summary>
		[DataMember(Name = "credentialsAccountId")]
		public Guid CredentialsAccountId { get; set; }
	}
}

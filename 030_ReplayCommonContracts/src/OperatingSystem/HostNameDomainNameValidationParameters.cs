using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
	/// <summary>
	/// Class HostNameDomainNameValidationParameters.
	/// </summary>
	[Serializable]
	[DataContract(Name = "hostNameDomainNameValidationParameters", Namespace = Constants.XmlNamespace)]
	public class HostNameDomainNameValidationParameters
	{
		/// <summary>
		/// Gets or sets the name of the host.
		/// </summary>
		/// <value>The name of the host.</value>
		[DataMember(Name = "hostName")]
		public string HostName { get; set; }

		/// <summary>
		/// Gets or sets the name of the domain.
		/// </summary>
		/// <value>The name of the domain.</value>
		[DataMember(Name = "domainName")]
		public string DomainName { get; set; }

		/// <summary>
		/// Gets or sets the domain administrator.
		/// </summary>
		/// <value>The domain administrator.</value>
		[DataMember(Name = "domainAdministrator")]
		public string DomainAdministrator { get; set; }

		/// <summary>
		/// Gets or sets the domain password.
		/// </summary>
		/// <value>The domain password.</value>
		[DataMember(Name = "domainPassword")]
		public string DecryptedDomainPassword { get; set; }
	}
}

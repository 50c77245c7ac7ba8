using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
	/// <summary>
	/// SNMP configuration
	/// </summary>
	[Serializable]
	[DataContract(Name = "systemSnmpConfiguration", Namespace = Constants.XmlNamespace)]
	public class SystemSnmpConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SystemSnmpConfiguration"/> class.
		/// </summary>
		public SystemSnmpConfiguration()
		{
			// These defaults apply only when constructed locally; deserialization skips the
			// constructor, so a missing community or host element arrives as null rather than
			// "public" or "localhost".
			Community = "public";
			Host = "localhost";
		}

		/// <summary>
		/// Gets or sets the community.
		/// </summary>
		/// <value>The community.</value>
		[DataMember(Name = "community")]
		public string Community { get; set; }

		/// <summary>
		/// Gets or sets the host.
		/// </summary>
		/// <value>The host.</value>
		[DataMember(Name = "host")]
		public string Host { get; set; }
	}
}

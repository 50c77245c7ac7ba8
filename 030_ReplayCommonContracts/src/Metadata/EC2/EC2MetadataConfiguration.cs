using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.EC2
{
	/// <summary>
	/// Represents an EC2 configuration of the metadata service
	/// </summary>
	[Serializable]
	[DataContract(Name = "ec2MetadataConfiguration", Namespace = Constants.XmlNamespace)]
	public class EC2MetadataConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EC2MetadataConfiguration"/> class.
		/// </summary>
		public EC2MetadataConfiguration()
		{
			// Five seconds, set by the TimeSpan(hours, minutes, seconds) overload. Deserialized
			// instances skip this constructor and keep whatever value the message carries, or zero
			// when it is absent.
			ConnectionTimeout = new TimeSpan(0, 0, 5);
		}

		/// <summary>
		/// Gets or sets the connection timeout.
		/// </summary>
		/// <value>The connection timeout.</value>
		[DataMember(Name = "connectionTimeout")]
		public TimeSpan ConnectionTimeout { get; set; }
	}
}

using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql
{
	/// <summary>
	/// Represents a configuration of the SQL metadata service
	/// </summary>
	[Serializable]
	[DataContract(Name = "clusterMetadataConfiguration", Namespace = Constants.XmlNamespace)]
	public class ClusterMetadataConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ClusterMetadataConfiguration"/> class.
		/// </summary>
		public ClusterMetadataConfiguration()
		{
			// Five seconds by default. Like the other configuration types, deserialization
			// bypasses this, so an absent element yields a zero timeout.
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

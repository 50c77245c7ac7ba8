using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
	/// <summary>
	/// Represents a configuration of the metadata service
	/// </summary>
	[Serializable]
	[DataContract(Name = "metadataServiceConfiguration")]
	public class MetadataServiceConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MetadataServiceConfiguration"/> class.
		/// </summary>
		public MetadataServiceConfiguration() : this(TimeSpan.FromMinutes(5), 1)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MetadataServiceConfiguration" /> class.
		/// </summary>
		/// <param name="updateTimeout">The update timeout.</param>
		/// <param name="retryCount">The retry count.</param>
		public MetadataServiceConfiguration(TimeSpan updateTimeout, uint retryCount)
		{
			// No range check is made here: a zero or negative timeout and a retry count of zero
			// are stored as given. The parameterless constructor supplies five minutes and one
			// retry.
			UpdateTimeout = updateTimeout;
			RetryCount = retryCount;
		}
		/// <summary>
		/// Gets or sets the update timeout.
		/// </summary>
		/// <value>The update timeout.</value>
		[DataMember(Name = "updateTimeout")]
		public TimeSpan UpdateTimeout { get; set; }
		/// <summary>
		/// Gets or sets the retry count.
		/// </summary>
		/// <value>The retry count.</value>
		[DataMember(Name = "retryCount")]
		public uint RetryCount { get; set; }
	}
}

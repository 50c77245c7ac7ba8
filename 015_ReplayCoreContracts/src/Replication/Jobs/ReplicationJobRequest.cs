using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Replication job request.
	/// </summary>
	[DataContract(Name = "replicationRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ReplicationJobRequest : BackgroundJobRequest
	{
		/// <summary>
		/// Starts empty so that callers can add ids directly. A payload without the member can
		/// still leave it null after deserialization.
		/// </summary>
		public ReplicationJobRequest()
		{
			this.ForcedVolumeImageIds = new StringCollection();
		}

		/// <summary>
		/// Gets or sets the remote slave core id.
		/// </summary>
		/// <value>
		/// The id of the slave core.
		/// </value>
		[DataMember(Name = "remoteSlaveCoreId")]
		public Guid RemoteSlaveCoreId { get; set; }

		/// <summary>
		/// Gets or sets the maximum number of parallel streams.
		/// </summary>
		/// <value>
		/// The maximum number of parallel streams.
		/// </value>
		[DataMember(Name = "maxParallelStreams")]
		public uint MaxParallelStreams { get; set; }

		/// <summary>
		/// Gets or sets the maximum transfer speed.
		/// </summary>
		/// <value>
		/// The maximum transfer speed.
		/// </value>
		[DataMember(Name = "maxTransferSpeed")]
		public UInt64 MaxTransferSpeed { get; set; }

		/// <summary>
		/// Forces orphan handling. Forced ids restrict the work to the listed volume images.
		/// </summary>
		[DataMember(Name = "forceFixOrphans")]
		public bool ForceFixOrphans { get; set; }

		[DataMember(Name = "forcedVolumeImageIds")]
		public StringCollection ForcedVolumeImageIds { get; set; }
	}
}

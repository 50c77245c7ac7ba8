using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Replay.Core.Jobs.ReplicationUpdateMetadataJob"/>.
	/// </summary>
	[DataContract(Name = "replicationUpdateMetadataJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ReplicationUpdateMetadataJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// The collection starts empty but is not serialized, so only the slave core id survives a
		/// round trip.
		/// </summary>
		public ReplicationUpdateMetadataJobRequest()
		{
			this.VolumeImagesToUpdateMetadata = new Collection<ReplicatedVolumeImageMetadataInfo>();
		}

		/// <summary>
		/// Gets or sets the info about virtual machine backups to update metadata for.
		/// </summary>
		/// <value>
		/// The volume images to update metadata.
		/// </value>
		public IEnumerable<ReplicatedVolumeImageMetadataInfo> VolumeImagesToUpdateMetadata { get; set; }

		/// <summary>
		/// Gets or sets the remote slave core id.
		/// </summary>
		/// <value>
		/// The id of the slave core.
		/// </value>
		[DataMember(Name = "slaveCoreId")]
		public Guid SlaveCoreId { get; set; }
	}
}

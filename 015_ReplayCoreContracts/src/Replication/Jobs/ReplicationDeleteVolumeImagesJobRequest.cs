using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Request data for <see cref="Core.Jobs.ReplicationDeleteVolumeImagesJob"/>.
	/// </summary>
	[DataContract(Name = "replicationDeleteVolumeImagesJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Obsolete("This class is left for deserialization of the old events only.")]
	public class ReplicationDeleteVolumeImagesJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// The list starts empty but is not serialized, so old events restore only the slave core
		/// id.
		/// </summary>
		public ReplicationDeleteVolumeImagesJobRequest()
		{
			this.VolumeImagesToDelete = new List<string>();
		}

		/// <summary>
		/// Gets or sets the recovery images to delete.
		/// </summary>
		/// <value>
		/// The volume images to delete.
		/// </value>
		public IEnumerable<string> VolumeImagesToDelete { get; set; }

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

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Core.Jobs.RemoteReplicationDeleteVolumeImagesJob"/>.
	/// </summary>
	[DataContract(Name = "remoteReplicationDeleteVolumeImagesJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Obsolete("This class is left for deserialization of the old events only.")]
	public class RemoteReplicationDeleteVolumeImagesJobRequest : RemoteReplicationChildJobRequest
	{
		/// <summary>
		/// The list starts empty, so callers can enumerate it without a null check. It is not
		/// serialized, so deserialized old events carry no ids.
		/// </summary>
		public RemoteReplicationDeleteVolumeImagesJobRequest()
		{
			this.VolumeImageIdsToDelete = new List<string>();
		}

		/// <summary>
		/// Id of the images which need to be deleted.
		/// </summary>
		public IEnumerable<string> VolumeImageIdsToDelete { get; set; }
	}
}

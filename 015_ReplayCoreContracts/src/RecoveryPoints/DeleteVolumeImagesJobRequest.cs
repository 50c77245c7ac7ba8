/*
 * Background job request that names, by id, the volume images to delete.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.RecoveryPoints
{
    [DataContract(Name = "deleteVolumeImagesJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DeleteVolumeImagesJobRequest : BackgroundJobRequest
    {
		public DeleteVolumeImagesJobRequest()
		{
			// Starts empty rather than null, so ids can be added right away.
			this.VolumeImageIds = new VolumeImageIdsCollection();
		}

		[DataMember(Name = "volumeImages")]
		public VolumeImageIdsCollection VolumeImageIds { get; set; }

		/// <summary>
		/// Has no DataMember, so it is not serialized with the request.
		/// </summary>
		public string SummaryMessage { get; set; }
	}
}

using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.RecoveryPoints
{
	/// <summary>
	/// Represents background job request for volume images chain (backups) deletion
	/// </summary>
	[DataContract(Name = "deleteOrphanVolumeImagesChainRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class DeleteOrphanVolumeImagesChainRequest : BackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the recovery point id.
		/// </summary>
		/// <value> The recovery point id.</value>
		[DataMember(Name = "recoveryPointId")]
		public string RecoveryPointId { get; set; }
	}
}

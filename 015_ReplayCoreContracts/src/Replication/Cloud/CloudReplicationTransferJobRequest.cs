/*
 * Carries the parameters of a child background job for cloud replication transfer: an incomplete
 * cloud recovery point id and a set of recovery point ids. Both are serialized in the core service
 * contract namespace.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.Cloud
{
	[DataContract(Name = "cloudReplicationTransferJobRequest", Namespace = CoreServiceContractVersion.Namespace)]
	public class CloudReplicationTransferJobRequest : ChildBackgroundJobRequest
	{
		[DataMember(Name = "incompleteCloudRecoveryPointId")]
		public string IncompleteCloudRecoveryPointId { get; set; }

		/// <summary>
		/// This class has no constructor, so the collection stays null until a caller or the
		/// serializer sets it.
		/// </summary>
		[DataMember(Name = "recoveryPointIds")]
		public RecoveryPointIdsCollection RecoveryPointIds { get; set; }
	}
}

using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Cloud
{
	[DataContract(Name = "cloudReplicationJobRequest", Namespace = CoreServiceContractVersion.Namespace)]
	public class CloudReplicationJobRequest : BackgroundJobRequest
	{
		/// <summary>
		/// When set, the job is tied to this command and is not identified by job id alone. Without
		/// it, all jobs would be synced.
		/// </summary>
		[DataMember(Name = "commandId")]
		public string CommandId { get; set; } //job is for this specific command only, skips identification by job id only (for jobs initiated not created through scheduled job command) which would cause all the jobs to be synced

		/// <summary>
		/// True when the job has no link to any incoming agent recovery points.
		/// </summary>
		[DataMember(Name = "initiatedLocally")]
		public bool InitiatedLocally { get; set; } //true, if no relation to any incoming agent recovery points
	}
}

/*
 * Background-job request for deleting an agent. Its flags control removing recovery points,
 * keeping change tracking and removing Oracle database recovery points, and each defaults to
 * false.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Agents.Jobs
{
	[DataContract(Name = "deleteAgentJobRequest")]
	public class DeleteAgentJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "deleteRecoveryPoints")]
		public bool DeleteRecoveryPoints { get; set; }

		[DataMember(Name = "keepTrackingChanges")]
		public bool KeepTrackingChanges { get; set; }

		[DataMember(Name = "deleteOracleDatabaseRecoveryPoints")]
		public bool DeleteOracleDatabaseRecoveryPoints { get; set; }
	}
}

/*
 * Request data for a child background job that imports archives, carrying a core identifier and
 * the agent-to-repository relationships used for restore.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Replication;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the callback interface of the job used to import existing archive(s)
	/// </summary>
	[DataContract(Name = "importArchiveJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class ImportArchiveJobRequest : ChildBackgroundJobRequest
	{
		public ImportArchiveJobRequest()
		{
			// Starts empty rather than null, so callers that build the request directly can add
			// relationships at once.
			AgentsRepositoriesForRestore = new AgentRepositoryRelationshipCollection();
		}

		[DataMember(Name = "coreId")]
		public Guid CoreId { get; set; }

		[DataMember(Name = "agentsRepositoriesForRestore")]
		public AgentRepositoryRelationshipCollection AgentsRepositoriesForRestore { get; set; }
	}
}

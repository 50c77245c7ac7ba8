using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Assignment of a replicated agent to a repository
	/// </summary>
	[Serializable]
	[DataContract(Name = "replicatedAgentReposAssignment", Namespace = ApiNamespace.Namespace)]
	public class ReplicatedAgentRepositoryAssignment
	{
		/// <summary>
		/// Replicated agent info
		/// </summary>
		[DataMember(Name = "agentInfo")]
		public ReplicatedAgentInfo AgentInfo { get; set; }

		/// <summary>
		/// Repository ID
		/// </summary>
		[DataMember(Name = "repositoryId")]
		public Guid RepositoryId { get; set; }
	}
}

using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replicated agent request by demand
	/// </summary>
	[DataContract(Name = "replicatedAgentByDemand", Namespace = ApiNamespace.Namespace)]
	public class ReplicatedAgentByDemand : ReplicatedAgentRequestBase
	{
		/// <summary>
		/// Repository ID
		/// </summary>
		[DataMember(Name = "repositoryId")]
		public Guid RepositoryId { get; set; }
	}
}

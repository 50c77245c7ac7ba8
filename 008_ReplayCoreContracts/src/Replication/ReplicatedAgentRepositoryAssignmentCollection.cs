using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replicated agent repository assignment collection
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "agentReposAssignments", Namespace = ApiNamespace.Namespace)]
    [Obsolete("Had been used in replication in the ancient times and thus should be left here")]
    public class ReplicatedAgentRepositoryAssignmentCollection : Collection<ReplicatedAgentRepositoryAssignment>
	{
		/// <summary>
		/// Default parameterless constructor
		/// </summary>
		public ReplicatedAgentRepositoryAssignmentCollection()
		{
		}
	}
}

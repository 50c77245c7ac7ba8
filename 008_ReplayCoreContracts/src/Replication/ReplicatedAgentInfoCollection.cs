using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replicated agent info collection
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "replicatedAgents", ItemName = "replicatedAgent", Namespace = ApiNamespace.Namespace)]
	public class ReplicatedAgentInfoCollection : Collection<ReplicatedAgentInfo>
	{
		/// <summary>
		/// Default parameterless constructor
		/// </summary>
		public ReplicatedAgentInfoCollection()
		{
		}

		/// <summary>
		/// Constructor that copies collection contents
		/// </summary>
		/// <param name="list">Collection to copy</param>
		public ReplicatedAgentInfoCollection(IList<ReplicatedAgentInfo> list)
			: base(list)
		{
		}
	}
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replicated agent by demand collection
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "replicatedAgentByDemandCollection", Namespace = ApiNamespace.Namespace)]
	public class ReplicatedAgentByDemandCollection : Collection<ReplicatedAgentByDemand>
	{
		/// <summary>
		/// Default parameterless constructor
		/// </summary>
		public ReplicatedAgentByDemandCollection()
		{
		}

		/// <summary>
		/// Constructor that copies collection contents
		/// </summary>
		/// <param name="list">Collection to copy</param>
		public ReplicatedAgentByDemandCollection(IList<ReplicatedAgentByDemand> list)
			: base(list)
		{
		}
	}
}

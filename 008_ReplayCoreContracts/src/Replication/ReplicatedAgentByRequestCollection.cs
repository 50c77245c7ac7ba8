using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replicated agent by request collection
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "replicatedAgentByRequestCollection", Namespace = ApiNamespace.Namespace)]
	public class ReplicatedAgentByRequestCollection : Collection<ReplicatedAgentByRequest>
	{
		/// <summary>
		/// Default parameterless constructor
		/// </summary>
		public ReplicatedAgentByRequestCollection()
		{
		}

		/// <summary>
		/// Constructor that copies collection contents
		/// </summary>
		/// <param name="list">Collection to copy</param>
		public ReplicatedAgentByRequestCollection(IList<ReplicatedAgentByRequest> list)
			: base(list)
		{
		}
	}
}

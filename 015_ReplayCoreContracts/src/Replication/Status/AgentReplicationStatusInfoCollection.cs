using System;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.Replication.Status
{
	/// <summary>
	/// Represents agent replication status info collection.
	/// </summary> 
	[Serializable]
	[System.Runtime.Serialization.CollectionDataContractAttribute(Name = "agentReplicationStatusInfoCollection", Namespace = CoreServiceContractVersion.Namespace)]
	public class AgentReplicationStatusInfoCollection : Collection<AgentReplicationStatusInfo>
	{
	}
}

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replicated agent request by request
	/// </summary>
	[DataContract(Name = "replicatedAgentByRequest", Namespace = ApiNamespace.Namespace)]
	public class ReplicatedAgentByRequest : ReplicatedAgentRequestBase
	{
	}
}

using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Base request for a replicated agent
	/// </summary>
	[DataContract(Name = "replicatedAgentRequestBase", Namespace = ApiNamespace.Namespace)]
	[KnownType(typeof(ReplicatedAgentByRequest))]
	[KnownType(typeof(ReplicatedAgentByDemand))]
	public class ReplicatedAgentRequestBase
	{
		/// <summary>
		/// Replicated agent info
		/// </summary>
		[DataMember(Name = "agentInfo")]
		public ReplicatedAgentInfo AgentInfo { get; set; }

		/// <summary>
		/// Gets or sets a flag that indicates whether the agent to be replicated is a cluster
		/// </summary>
		[DataMember(Name = "isCluster")]
		public bool IsCluster { get; set; }

		/// <summary>
		/// In case of agent being a member of a cluster, this member equals to a cluster id.
		/// </summary>
		[DataMember(Name = "parentClusterId")]
		public Guid ParentClusterId { get; set; }

		/// <summary>
		/// In case of agent being a member of a cluster, this member equals to an original agent id.
		/// </summary>
		[DataMember(Name = "parentAgentId")]
		public Guid ParentAgentId { get; set; }

		/// <summary>
		/// Gets or sets encryption key ID
		/// </summary>
		[DataMember(Name = "encryptionKeyId")]
		public string EncryptionKeyId { get; set; }

		/// <summary>
		/// Gets or sets safe data storing flag
		/// </summary>
		[DataMember(Name = "enableSafeDataStoring")]
		public bool EnableSafeDataStoring { get; set; }

		/// <summary>
		/// Agent's flags.
		/// </summary>
		[DataMember(Name = "machineFlags")]
		public MachineFlags MachineFlags { get; set; }
	}
}

using System;
using System.Runtime.Serialization;


namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Container for parameters required to start Recovery Point metadata replication session.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "startRecoveryPointMetadataReplicationSessionRequest", Namespace = CoreServiceContractVersion.Namespace)]
	public class StartRecoveryPointMetadataReplicationSessionRequest
	{
		/// <summary>
		/// Gets or sets the agent id.
		/// </summary>
		/// <value>The agent id.</value>
		[DataMember(Name = "agentId")]
		public Guid AgentId { get; set; }
		/// <summary>
		/// Gets or sets the replication job id.
		/// </summary>
		/// <value>The replication job id.</value>
		[DataMember(Name = "jobId")]
		public Guid JobId { get; set; }
		/// <summary>
		/// Gets or sets the parent session id.
		/// </summary>
		/// <value>The parent session id.</value>
		[DataMember(Name = "parentSessionId")]
		public Guid ParentSessionId { get; set; }
		/// <summary>
		/// Gets or sets the session timeout.
		/// </summary>
		/// <value>The session timeout.</value>
		[DataMember(Name = "sessionTimeout")]
		public TimeSpan SessionTimeout { get; set; }
		/// <summary>
		/// Gets or sets the name of the entry.
		/// </summary>
		/// <value>The name of the entry.</value>
		[DataMember(Name = "entryName")]
		public string EntryName { get; set; }
		/// <summary>
		/// Gets or sets the length of the entry original.
		/// </summary>
		/// <value>The length of the entry original.</value>
		[DataMember(Name = "entryOriginalLength")]
		public ulong EntryOriginalLength { get; set; }
	}
}

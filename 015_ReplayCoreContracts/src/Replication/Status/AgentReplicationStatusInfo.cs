using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Status
{
	/// <summary>
	/// Represents basic agent replication status information.
	/// </summary> 
	[DataContract(Name = "agentReplicationStatusInfo", Namespace = CoreServiceContractVersion.Namespace)]
	public class AgentReplicationStatusInfo
	{
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="AgentReplicationStatusInfo"/> is enabled.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if enabled; otherwise, <c>false</c>.
		/// </value>
		[DataMember(Name = "enabled")]
		public bool	Enabled { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is master.
		/// </summary>
		/// <value><c>true</c> if this instance is master; otherwise, <c>false</c>.</value>
		[DataMember(Name = "isMaster")]
		public bool	IsMaster { get; set; }
		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		[DataMember(Name = "status")]
		public string Status { get; set; }
		/// <summary>
		/// Gets or sets the progress of current replication job.
		/// </summary>
		[DataMember(Name = "progress")]
		public ulong Progress { get; set; }
		/// <summary>
		/// Gets or sets the current replication job.
		/// </summary>
		/// <value>The current replication job.</value>
		[DataMember(Name = "currentReplicationJob")]
		public BackgroundJobInfo CurrentReplicationJob { get; set; }

		/// <summary>
		/// Gets or sets the timestamp of the last replicated recovery point.
		/// </summary>
		[DataMember(Name = "lastReplicatedRecoveryPointTimestamp")]
		public DateTime LastReplicatedRecoveryPointTimestamp { get; set; }
	}	
}

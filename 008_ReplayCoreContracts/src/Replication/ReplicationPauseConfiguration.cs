using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replication pause configuration
	/// </summary>
    [Serializable]
	[DataContract(Name = "replicationPauseConfiguration", Namespace = ApiNamespace.Namespace)]
	public class ReplicationPauseConfiguration
	{
		/// <summary>
		/// Replication paused status
		/// </summary>
		[DataMember(Name = "isPaused")]
		public bool IsPaused { get; set; }

		/// <summary>
		/// Whether to stop running replication jobs or wait until them are finished
		/// </summary>
		[DataMember(Name = "cancelRunningReplicationJobs")]
		public bool CancelRunningReplicationJobs { get; set; }
	}
}

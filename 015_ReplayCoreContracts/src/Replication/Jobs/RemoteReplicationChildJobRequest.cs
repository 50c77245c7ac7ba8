using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Reporting.Contracts;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Base for input data for remote replication child jobs.
	/// </summary>
	[DataContract(Name = "remoteReplicationChildJobRequest")]
	public abstract class RemoteReplicationChildJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// These members have no DataMember, so they exist only in process and are null or default
		/// after deserialization.
		/// </summary>
		public IRemoteReplicatedMasterAgent RemoteMasterAgent { get; set; }

		public string Summary { get; set; }

		public JobProgressUnit JobProgressUnit { get; set; }
	}
}

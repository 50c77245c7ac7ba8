/*
 * Serializable background job request for remote replication that names the remote master core and
 * carries a nested job info plus timing values for the sync job.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Jobs
{
    [DataContract(Name = "remoteReplicationJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteReplicationJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "remoteMasterCoreId")]
        public Guid RemoteMasterCoreId { get; set; }

        [DataMember(Name = "backgroundJobInfo")]
        public BackgroundJobInfo BackgroundJobInfo { get; set; }

	    /// <summary>
	    /// Both TimeSpans are zero when unset; this class sets no minimum or default.
	    /// </summary>
	    [DataMember(Name = "remoteReplicationSyncJobTimeout")]
	    public TimeSpan RemoteReplicationSyncJobTimeout { get; set; }

		[DataMember(Name = "remoteReplicationSyncJobPoolingTime")]
	    public TimeSpan RemoteReplicationSyncJobPoolingTime { get; set; }

        /// <summary>
        /// Still serialized, but Obsolete makes the compiler warn wherever new code reads or writes
        /// it.
        /// </summary>
        [DataMember(Name = "replicationMode")]
        [Obsolete("Left for compatibility.")]
	    public ReplicationMode ReplicationMode { get; set; }
	}
}

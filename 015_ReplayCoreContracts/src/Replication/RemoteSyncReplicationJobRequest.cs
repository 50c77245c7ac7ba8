/*
 * Data-contract request that pairs an agent id with the background job information for a remote
 * sync replication job.
 */
using Replay.Core.Contracts.BackgroundJobs;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Name = "remoteSyncReplicationJobRequest", Namespace = Constants.ManagementNamespace)]
    public class RemoteSyncReplicationJobRequest
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "backgroundJobInfo")]
        public BackgroundJobInfo BackgroundJobInfo { get; set; }
    }
}

/*
 * Data-contract request that carries replicated volume image metadata, the agent's replicated
 * settings and the Guid of the job they belong to.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Name = "startMetadataUpdateRequest", Namespace = Constants.ManagementNamespace)]
    public class StartMetadataUpdateRequest
    {
        /// <summary>
        /// Serialized under a member name that differs from the property name.
        /// </summary>
        [DataMember(Name = "replicatedVolumeImageMetadataInfoCollection")]
        public ReplicatedVolumeImageMetadataInfoCollection MetadataInfoCollection { get; set; }

        /// <summary>
        /// agent settings
        /// </summary>
        [DataMember(Name = "agentInfo")]
        public RemoteReplicatedAgentInfo AgentInfo { get; set; }

        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }
    }
}

/*
 * Describes one agent's content on a seed drive: its id, its creation time, the UTC span of its
 * recovery points and the volume image ids of the latest one.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [Serializable]
    [DataContract(Name = "agentSeedDriveInfo", Namespace = CoreServiceContractVersion.Namespace)]
    public class AgentSeedDriveInfo
    {
        public AgentSeedDriveInfo()
        {
            // The list starts empty rather than null, so code that builds a new instance can add
            // ids directly.
            this.LatestRecoveryPointVolumeImageIds = new SeedDriveVolumeImageIdsCollection();
        }

        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// The timestamps are plain DateTime values named as UTC; this type does not convert them
        /// or check their Kind.
        /// </summary>
        [DataMember(Name = "utcCreatedTimestamp")]
        public DateTime UtcCreatedTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the last recovery UTC point timestamp.
        /// </summary>
        [DataMember(Name = "utcLatestRecoveryPointTimestamp")]
        public DateTime UtcLatestRecoveryPointTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the first recovery point's UTC timestamp.
        /// </summary>
        [DataMember(Name = "utcEarliestRecoveryPointTimestamp")]
        public DateTime UtcEarliestRecoveryPointTimestamp { get; set; }
        
        [DataMember(Name = "latestRecoveryPointVolumeImageIds")]
        public SeedDriveVolumeImageIdsCollection LatestRecoveryPointVolumeImageIds { get; set; }
    }
}

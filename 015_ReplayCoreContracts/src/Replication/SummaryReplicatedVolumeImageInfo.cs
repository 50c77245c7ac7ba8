using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Represents a summary of a remote volume image, for the purpose of syncing
    /// epoch state with a remote core.
    /// </summary>
    [DataContract(Name = "summaryReplicatedVolumeImageInfo", Namespace = Constants.ManagementNamespace)]
    public class SummaryReplicatedVolumeImageInfo
    {
        /// <summary>
        /// Gets or sets the volume image id.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the created timestamp, in UTC.
        /// </summary>
        [DataMember(Name = "utcCreatedTimestamp")]
        public DateTime UtcCreatedTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the rollup granularity
        /// </summary>
        [DataMember(Name = "rollupGranularityCell")]
        public RollupGranularityCell RollupGranularityCell { get; set; }

        /// <summary>
        /// Gets or sets the checksum of the image header.
        /// </summary>
        [DataMember(Name = "headerHash")]
        public string HeaderHash { get; set; }

        /// <summary>
        /// Gets or sets the recovery point hashs.
        /// </summary>
        [DataMember(Name = "volumeImageHash")]
        public int VolumeImageHash { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if the image is orphaned (in progress).
        /// </summary>
        [DataMember(Name = "isOrphaned")]
        public bool IsOrphaned { get; set; }

        /// <summary>
        /// Gets or sets the volume image's driver volume id.
        /// </summary>
        [DataMember(Name = "driverVolumeId")]
        public Guid DriverVolumeId { get; set; }

        /// <summary>
        /// Epoch number for this volume image.
        /// </summary>
        [DataMember(Name = "epochNumber")]
        public uint EpochNumber { get; set; }

        /// <summary>
        /// Epoch number for the previous replicated volume image.
        /// </summary>
        [DataMember(Name = "previousEpochNumber")]
        public uint PreviousEpochNumber { get; set; }
    }
}

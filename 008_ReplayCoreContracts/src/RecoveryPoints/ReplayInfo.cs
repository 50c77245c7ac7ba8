using System;
using System.Runtime.Serialization;

using DatabaseClient.Contracts.Attributes;

using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Transfer;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Replay information for a volume.
    /// </summary>
    [DataContract(Name = "replayInfo", Namespace = HttpApiVersions.v20100501)]
    public class ReplayInfo
    {
        /// <summary>
        /// Initializes a new instance of the ReplayInfo class.
        /// </summary>
        public ReplayInfo()
        {
            // Starts with empty values so a replay built in code has a usable dependent-volume
            // list and rollup cell. Deserialization skips this constructor, so both members stay
            // null when missing from the payload. RestoredFromArchive has no DataMember and is
            // always false after deserialization. Id and Number together are marked as the table
            // key, VolumeId plus EpochNumber, so that pair identifies a replay.
            DependentVolumeNames = new VolumeNameCollection();
            // A new cell has both bounds at DateTime.MinValue, so its IsInvalid is true until
            // bounds are assigned.
            RollupGranularityCell = new RollupGranularityCell();
        }

        /// <summary>
        /// Replay id.
        /// </summary>
        [TableKey(KeyName = "VolumeId")]
        [DataMember(Name = "id", Order = 1)]
        public Guid Id { get; set; }

        /// <summary>
        /// Replay number.
        /// </summary>
        [TableKey(KeyName = "EpochNumber")]
        [DataMember(Name = "number", Order = 2)]
        public uint Number { get; set; }

        /// <summary>
        /// Image number this image backs up.
        /// </summary>
        [DataMember(Name = "previousImageNumber", Order = 3)]
        public uint PreviousImageNumber { get; set; }

        /// <summary>
        /// Restored image number this image backs up.
        /// </summary>
        [DataMember(Name = "restoredImageNumber", Order = 4)]
        public uint RestoredImageNumber { get; set; }

        /// <summary>
        /// Why this replay is a base image.
        /// </summary>
        [DataMember(Name = "baseImageReason", Order = 5)]
        public BaseImageReason BaseImageReason { get; set; }

        /// <summary>
        /// Compression level of the image.
        /// </summary>
        [DataMember(Name = "compressionLevel", Order = 6)]
        public CompressionLevels CompressionLevel { get; set; }

        /// <summary>
        /// Timestamp in UTC this replay was made.
        /// </summary>
        [DataMember(Name = "timestamp", Order = 7)]
        public DateTime UtcTimestamp { get; set; }

        /// <summary>
        /// Name of the protection group.
        /// </summary>
        [DataMember(Name = "protectionGroupName", Order = 8)]
        public string ProtectionGroupName { get; set; }

        /// <summary>
        /// Writable Version ID for the volume the replay implements
        /// </summary>
        [DataMember(Name = "writableVersionId", Order = 9)]
        public ulong WritableVersionId { get; set; }

        /// <summary>
        /// Writable capacity of the volume.
        /// </summary>
        [DataMember(Name = "writableCapacity", Order = 10)]
        public ulong WritableCapacity { get; set; }

        /// <summary>
        /// Dependent volumes.
        /// </summary>
        [DataMember(Name = "dependentVolumeNames", Order = 11)]
        public VolumeNameCollection DependentVolumeNames { get; set; }

        /// <summary>
        /// Shadow copy type of the replay.
        /// </summary>
        [DataMember(Name = "shadowCopyType", Order = 13)]
        public ShadowCopyType ShadowCopyType { get; set; }

        /// <summary>
        /// The expected granularity of subsequent rollups.
        /// </summary>
        [DataMember(Name = "rollupGranularityCell", Order = 14)]
        public RollupGranularityCell RollupGranularityCell { get; set; }

        /// <summary>
        /// The desired consistency levels, based on the metadata provided.
        /// </summary>
        [DataMember(Name = "logTruncationTargets", Order = 15)]
        public TargetComponentTypes LogTruncationTargets { get; set; }

        /// <summary>
        /// Determines whether this <see cref="ReplayInfo"/>
        /// was restored from archive or it is kept at local archive storage
        /// </summary>
        public bool RestoredFromArchive { get; set; }
    }
}

using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Storage;
using Replay.Core.Contracts.RecoveryPoints.Components;
using Replay.Common.Contracts.Transfer;
using DatabaseClient.Contracts.Attributes;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Contains summary data for a volume image of a recovery point.
    /// </summary>
    [DataContract(Name = "volumeImageSummary", Namespace = HttpApiVersions.v20100501)]
    public class VolumeImageSummaryInfo
    {
        /// <summary>
        /// Volume image id.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Volume image date timestamp.
        /// </summary>
        [DataMember(Name = "timeStamp")]
        public DateTime DateTimestamp { get; set; }

        /// <summary>
        /// Volume image last updated date.
        /// </summary>
        [DataMember(Name = "lastModified")]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// Volume image state.
        /// </summary>
        [DataMember(Name = "state")]
        public RecoveryPointComponentStates State { get; set; }

        /// <summary>
        /// Size of volume image.
        /// </summary>
        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        /// <summary>
        /// Volume name.
        /// </summary>
        [DataMember(Name = "volumeName")]
        public VolumeName VolumeName { get; set; }

        /// <summary>
        /// Volume display name.
        /// </summary>
        [DataMember(Name = "volumeDisplayName")]
        public string VolumeDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the id of the encryption key used to encrypt recovery point data (Used if a Volume is encrypted separately from the Repository)
        /// </summary>
        [DataMember(Name = "encryptionKeyId", EmitDefaultValue = false)]
        public string EncryptionKeyId { get; set; }

        /// <summary>
        /// Volume is mounted.
        /// </summary>
        [DataMember(Name = "isMounted")]
        public bool IsMounted { get; set; }

        /// <summary>
        /// Has Exchange metadata.
        /// </summary>
        [DataMember(Name = "hasExchangeMetadata")]
        public bool HasExchangeMetadata { get; set; }

        /// <summary>
        /// Has SqlServer metadata.
        /// </summary>
        [DataMember(Name = "hasSqlServerMetadata")]
        public bool HasSqlServerMetadata { get; set; }

        /// <summary>
        /// Has Oracle metadata.
        /// </summary>
        [DataMember(Name = "hasOracleMetadata")]
        public bool HasOracleMetadata { get; set; }

        /// <summary>
        /// Information about what kinds of data is present for this volume image.
        /// </summary>
        [DataMember(Name = "volumeImageComponents")]
        public VolumeImageComponents VolumeImageComponents { get; set; }

        /// <summary>
        /// Shadow copy type of of this volume known to the agent.
        /// </summary>
        [DataMember(Name = "shadowCopyType")]
        public ShadowCopyType ShadowCopyType { get; set; }

        /// <summary>
        /// Current status of the volume image.
        /// </summary>
        [DataMember(Name = "status")]
        public VolumeImageStatus Status { get; set; }

        /// <summary>
        /// Physical size of the volume image on the repository.
        /// </summary>
        [DataMember(Name = "rawCapacity")]
        public ulong RawCapacity { get; set; }

        /// <summary>
        /// Capacity of the volume's filesystem made available to the user.
        /// </summary>
        [DataMember(Name = "formattedCapacity")]
        public ulong FormattedCapacity { get; set; }

        /// <summary>
        /// Size of the volume images currently in used.
        /// </summary>
        [DataMember(Name = "usedCapacity")]
        public ulong UsedCapacity { get; set; }

        /// <summary>
        /// The file system used by the volume.
        /// </summary>
        [DataMember(Name = "fileSystem")]
        public FileSystemType FileSystem { get; set; }

        /// <summary>
        /// The type of data the volume represents.
        /// </summary>
        [DataMember(Name = "dataSourceType")]
        public DataSourceType DataSourceType { get; set; }

        /// <summary>
        /// The desired consistency levels, based on the metadata provided.
        /// </summary>
        [DataMember(Name = "logTruncationTargets")]
        public TargetComponentTypes LogTruncationTargets { get; set; }

        /// <summary>
        /// Was this volume part of a series originally, or was it orphaned at its first backup?
        /// </summary>
        [DataMember(Name = "isOriginallyOrphaned")]
        public bool IsOriginallyOrphaned { get; set; }
    }
}

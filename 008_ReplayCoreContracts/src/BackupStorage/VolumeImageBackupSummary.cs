/*
 * Data contract summarizing one volume image in a backup. It covers the image's identity, epoch
 * numbers, capacity and size, volume naming and file system, and status. It also records the
 * owning machine's host, cluster, application metadata flags and shadow copy type. The type has no
 * behaviour, and its member names define the wire format.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Storage;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.Components;

namespace Replay.Core.Contracts.BackupStorage
{
    [DataContract(Name = "volumeImageBackupSummary", Namespace = GlobalConstants.Namespace)]
    public class VolumeImageBackupSummary
    {
        /// <summary>
        /// Starts both collections empty so code-built summaries can be filled in place. The data
        /// contract serializer skips constructors, so deserialized instances get these collections
        /// only from the stream.
        /// </summary>
        public VolumeImageBackupSummary()
        {
            DependentVolumeNames = new VolumeNameCollection();
            Volumes = new VolumesCollection();
        }
        
        #region VolumeImageInfo properties

        [DataMember(Name = "encryptionKeyId")]
        public string EncryptionKeyId { get; set; }

        /// <summary>
        /// TotalCapacity, ImageSize and UsedCapacity are unsigned 64-bit, so they cannot hold
        /// negative values.
        /// </summary>
        [DataMember(Name = "totalCapacity")]
        public ulong TotalCapacity { get; set; }

        [DataMember(Name = "imageSize")]
        public ulong ImageSize { get; set; }

        /// <summary>
        /// EpochNumber and PreviousEpochNumber are separate members; nothing here checks how they
        /// relate.
        /// </summary>
        [DataMember(Name = "epochNumber")]
        public uint EpochNumber { get; set; }

        [DataMember(Name = "driverVolumeId")]
        public Guid DriverVolumeId { get; set; }

        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "previousEpochNumber")]
        public uint PreviousEpochNumber { get; set; }

        /// <summary>
        /// Both timestamps are plain DateTime values; only their names mark them as UTC, since
        /// their Kind is not checked here.
        /// </summary>
        [DataMember(Name = "utcCreatedTimestamp")]
        public DateTime UtcCreatedTimestamp { get; set; }

        [DataMember(Name = "utcModifiedTimestamp")]
        public DateTime UtcModifiedTimestamp { get; set; }

        [DataMember(Name = "dependentVolumeNames")]
        public VolumeNameCollection DependentVolumeNames { get; set; }

        /// <summary>
        /// Not created by the constructor, so it stays null until assigned or read from the stream.
        /// </summary>
        [DataMember(Name = "volumeName")]
        public VolumeName VolumeName { get; set; }

        [DataMember(Name = "volumeDisplayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "fileSystem")]
        public FileSystemType FileSystem { get; set; }

        [DataMember(Name = "usedCapacity")]
        public ulong UsedCapacity { get; set; }

        [DataMember(Name = "volumeImageStatus")]
        public VolumeImageStatus Status { get; set; }
        
        #endregion
        
        [DataMember(Name = "isEc2Instance")]
        public bool IsEc2Instance { get; set; }

        [DataMember(Name = "protectionGroupName")]
        public string ProtectionGroupName { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "clusterType")]
        public ClusterTypes ClusterType { get; set; }

        /// <summary>
        /// IsCluster and ClusterType are set independently; nothing here keeps them consistent.
        /// </summary>
        [DataMember(Name = "isCluster")]
        public bool IsCluster { get; set; }

        [DataMember(Name = "isLegacy")]
        public bool IsLegacy { get; set; }

        [DataMember(Name = "volumes")]
        public VolumesCollection Volumes { get; set; }

        [DataMember(Name = "hasExchangeMetadata")]
        public bool HasExchangeMetadata { get; set; }

        [DataMember(Name = "hasSqlMetadata")]
        public bool HasSqlMetadata { get; set; }

        [DataMember(Name = "hasOracleMetadata")]
        public bool HasOracleMetadata { get; set; }

        [DataMember(Name = "shadowCopyType")]
        public ShadowCopyType ShadowCopyType { get; set; }

        /// <summary>
        /// Not created by the constructor, so it stays null until assigned or read from the stream.
        /// </summary>
        [DataMember(Name = "volumeImageComponents")]
        public VolumeImageComponents VolumeImageComponents { get; set; }
    }
}

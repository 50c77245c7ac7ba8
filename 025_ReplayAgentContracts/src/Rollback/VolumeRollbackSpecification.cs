namespace Replay.Agent.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Agent.Contracts.CoreCallback;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Metadata.Storage.Quota;
    using Replay.Common.Contracts.Storage;
    using Replay.Common.Contracts.Transfer;
    using Replay.Common.Contracts.Win32Api.NativeTypes;

    /// <summary>
    /// Defines a volume that will be the target of a rollback.
    /// </summary>
    [DataContract(Name = "volumeRollbackSpecification", Namespace = "http://vendor.example/management/api/2010/05")]
    public class VolumeRollbackSpecification
    {
        /// <summary>
        ///     Gets or sets the name of the volume.
        /// </summary>
        /// <value>The name.</value>
        [DataMember(Name = "volumeName", Order = 1)]
        public VolumeName VolumeName { get; set; }

        /// <summary>
        ///     Gets or sets the image file.
        /// </summary>
        /// <value>The image file.</value>
        [DataMember(Name = "imageFile", Order = 2)]
        public string ImageFile { get; set; }

        /// <summary>
        ///     Gets or sets the epoch.
        /// </summary>
        /// <value>The epoch.</value>
        [DataMember(Name = "epoch", Order = 3)]
        public uint Epoch { get; set; }

        /// <summary>
        ///     Gets or sets the flags.
        /// </summary>
        /// <value>The flags.</value>
        [DataMember(Name = "flags", Order = 4)]
        public RollbackFlags Flags { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to enable instant.
        /// </summary>
        /// <value><c>true</c> if instant is enabled; otherwise, <c>false</c>.</value>
        [DataMember(Name = "enableInstant", Order = 5)]
        public bool EnableInstant { get; set; }

        /// <summary>
        ///     Gets or sets the source volume name.
        /// </summary>
        [DataMember(Name = "sourceVolumeName", Order = 7)]
        public string SourceVolumeName { get; set; }

        /// <summary>
        /// Gets or sets the capacity of the source volume.
        /// </summary>
        ///
        /// <value>
        /// A value indicating the source volume capacity.
        /// </value>
        [DataMember(Name = "sourceVolumeCapacity", Order = 8)]
        public ulong SourceVolumeCapacity { get; set; }

        /// <summary>
        /// Gets or sets the new epoch that should be used on the agent when writing to this volume.
        /// </summary>
        ///
        /// <value>
        /// A value indicating the new epoch.
        /// </value>
        [DataMember(Name = "newEpoch", Order = 6)]
        public uint NewEpoch { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to include previous writes in the rollback.
        /// </summary>
        ///
        /// <value>
        /// True if to include previous writes, false if not.
        /// </value>
        [DataMember(Name = "includePreviousWrites", Order = 9)]
        public bool IncludePreviousWrites { get; set; }

        /// <summary>
        /// Gets or sets the core callback configuration.
        /// </summary>
        ///
        /// <value>
        /// A value indicating the core callback configuration.
        /// </value>
        [DataMember(Name = "coreCallbackConfiguration", Order = 10)]
        public CoreCallbackServiceConfiguration CoreCallbackConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the used capacity of the volume.
        /// </summary>
        ///
        /// <value>
        /// The used capacity.
        /// </value>
        [DataMember(Name = "usedCapacity", Order = 11)]
        public ulong UsedCapacity { get; set; }

        /// <summary>
        /// Gets or sets the start epoch to use with InfinitePoint driver.
        /// </summary>
        [DataMember(Name = "startEpoch", Order = 12)]
        public uint StartEpoch { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this volume is flagged to be autopartitioned from a
        /// regular volume to a RRC volume beginning at StartEpoch.
        /// </summary>
        [DataMember(Name = "isRrcAutopartitioning", Order = 13)]
        public bool RrcAutopartitioning { get; set; }

        /// <summary>
        /// Gets or sets the driver volume id.
        /// </summary>
        ///
        /// <value>
        /// The driver volume id.
        /// </value>
        [DataMember(Name = "driverVolumeId", Order = 14)]
        public Guid DriverVolumeId { get; set; }

        /// <summary>
        /// Gets or sets the type of the file system of source volume.
        /// </summary>
        ///
        /// <value>
        /// The type of the file system of source volume.
        /// </value>
        [DataMember(Name = "sourceVolumeFileSystem", Order = 15)]
        public FileSystemType SourceVolumeFileSystem { get; set; }

        /// <summary>
        /// Gets or sets the type of the partition of source volume.
        /// </summary>
        ///
        /// <value>
        /// The type of the partition of source volume.
        /// </value>
        [DataMember(Name = "sourceVolumePartitionStyle", Order = 16)]
        public PartitionStyle SourceVolumePartitionStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this volume is marked as not suitable for VSS.
        /// </summary>
        ///
        /// <value>
        ///     <c>true</c> if this volume is marked not suitable for VSS; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "isNotSuitableForVss", Order = 17)]
        public bool IsNotSuitableForVss { get; set; }

        /// <summary>
        /// Gets or sets the shadow copy files definitions.
        /// </summary>
        /// <value>
        /// The shadow copy files.
        /// </value>
        [DataMember(Name = "shadowCopyFiles", Order = 18)]
        public ShadowCopyFilesCollection ShadowCopyFiles { get; set; }

        /// <summary>
        /// Gets or sets the type of the partition of source volume.
        /// </summary>
        ///
        /// <value>
        /// The type of the partition of source volume.
        /// </value>
        [DataMember(Name = "sourceVolumePartitionType", Order = 19)]
        public PartitionType SourceVolumePartitionType { get; set; }

        /// <summary>
        /// Gets or sets the type of the quota.
        /// </summary>
        /// <value>
        /// The type of the quota.
        /// </value>
        [DataMember(Name = "quotaState", Order = 20)]
        public QuotaState QuotaState { get; set; }
    }
}

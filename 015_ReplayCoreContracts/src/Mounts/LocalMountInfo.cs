/*
 * Describes one local mount: the summaries of the volume image and the recovery point, the volume
 * it is mounted on, its display name, the mount type and an optional network share name. The
 * Display attributes give three members localized labels.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Mounts
{
    using System.ComponentModel.DataAnnotations;
    using Common.Contracts.Mounts;
    using Resources;

    /// <summary>
    /// Represents a local mount
    /// </summary>
    [DataContract(Name = "mountInfo", Namespace = DataContractNamespace.ApiDataContracts)]
    public class LocalMountInfo
    {
        /// <summary>
        /// Summary forms are used here, whereas RemoteMountInfo carries the full info types.
        /// </summary>
        [DataMember(Name = "volumeImageInfo")]
        public VolumeImageSummaryInfo VolumeImageInfo { get; set; }

        [DataMember(Name = "recoveryPointInfo")]
        public RecoveryPointSummaryInfo RecoveryPointInfo { get; set; }

        [DataMember(Name = "mountedVolume")]
        public VolumeName MountedVolume { get; set; }

        /// <summary>
        /// With ResourceType set, the Display name is a resource key, and the label is read from
        /// the static property of that name on CoreContractsLocalization.
        /// </summary>
        [DataMember(Name = "mountedVolumeDisplayName")]
        [Display(Name = "LocalMountInfo_MountedVolumeDisplayName", ResourceType = typeof(CoreContractsLocalization))]
        public string MountedVolumeDisplayName { get; set; }

        [DataMember(Name = "mountType")]
        [Display(Name = "LocalMountInfo_MountType", ResourceType = typeof(CoreContractsLocalization))]
        public MountType MountType { get; set; }

        /// <summary>
        /// Name of a network share. A mount without a share can leave it null.
        /// </summary>
        [DataMember(Name = "networkShareName")]
        [Display(Name = "LocalMountInfo_NetworkShareName", ResourceType = typeof(CoreContractsLocalization))]
        public string NetworkShareName { get; set; }
    }
}

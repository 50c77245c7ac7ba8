using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Quota;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Transfer;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Transfer request job created by the Transfer Queue service and executed by AgentTransferManager
    /// </summary>
    [DataContract(Name = "transferBackgroundJobRequest", Namespace = CoreContracts.ManagementApiNamespace)]
    public class TransferJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Volumes to sent
        /// </summary>
        [DataMember(Name = "volumeNames")]
        public VolumeNameCollection VolumeNames { get; set; }

        /// <summary>
        /// Volume names are already transferred within eariler transfers
        /// This servs to be saved to transfer status and return with agent status
        /// so that agent status shows completed volumes during transfer, if there is a restart later
        /// </summary>
        [DataMember(Name = "transferredVolumes")]
        public VolumeNameCollection TransferredVolumes { get; set; }

        /// <summary>
        /// Dependent volumes
        /// </summary>
        [DataMember(Name = "dependentVolumeNames")]
        public VolumeNameCollection DependentVolumeNames { get; set; }

        /// <summary>
        /// Enabled disk quotas
        /// </summary>
        [DataMember(Name = "enabledDiskQuotas")]
        public QuotaSettingsCollection EnabledDiskQuotas { get; set; }

        /// <summary>
        /// Shadow Copy type
        /// </summary>
        public ShadowCopyType ShadowCopyType
        {
            // Any log-truncation target switches the snapshot to a full backup, which truncates
            // the logs; otherwise it is a copy. This is the same test as IsLogTruncation.
            get { return LogTruncationTargets != TargetComponentTypes.None ? ShadowCopyType.Full : ShadowCopyType.Copy; }
        }

        /// <summary>
        /// Transfer configuration
        /// </summary>
        [DataMember(Name = "transferConfig")]
        public AgentTransferConfiguration TransferConfiguration { get; set; }

        /// <summary>
        /// Storage configuration
        /// </summary>
        [DataMember(Name = "storageConfig")]
        public AgentProtectionStorageConfiguration StorageConfiguration { get; set; }

        /// <summary>
        /// Encription key to use when transferring data
        /// </summary>
        [DataMember(Name = "key")]
        public string Key { get; set; }

        /// <summary>
        /// True if the transfer is a base image
        /// </summary>
        [DataMember(Name = "isBaseImage")]
        public bool IsBaseImage { get; set; }

        /// <summary>
        /// True if the transfer should request syntheticIncremental instead of delta.
        /// Specified in the job request for error reporting/reasoning purposes.
        /// </summary>
        [DataMember(Name = "isSyntheticIncremental")]
        public bool IsSyntheticIncremental { get; set; }

        /// <summary>
        /// True if the transfer is forced
        /// </summary>
        [DataMember(Name = "isForced")]
        public bool IsForced { get; set; }

        /// <summary>
        /// Time of the last queued snapshot
        /// </summary>
        [DataMember(Name = "lastQueuedSnapshotTime")]
        public DateTime? LastQueuedSnapshotTime { get; set; }

        /// <summary>
        /// Peak interval used during transfers from a peak interval time frame
        /// </summary>
        [DataMember(Name = "peakInterval")]
        public TimeSpan PeakInterval { get; set; }

        /// <summary>
        /// Links the job to its protection group.
        /// </summary>
        [DataMember(Name = "protectionGroupId")]
        public Guid ProtectionGroupId { get; set; }

        [DataMember(Name = "logTruncationTargets")]
        public TargetComponentTypes LogTruncationTargets { get; set; }

        /// <summary>
        /// True only when the request is both forced and a base image.
        /// </summary>
        public bool IsForceBaseImage
        {
            get { return IsForced && IsBaseImage; }
        }

        public bool IsLogTruncation
        {
            get { return LogTruncationTargets != TargetComponentTypes.None; }
        }
    }
}

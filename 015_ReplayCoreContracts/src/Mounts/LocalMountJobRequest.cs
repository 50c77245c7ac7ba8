/*
 * Background job request to mount a recovery point locally. It carries the recovery point as
 * either a string id or a cloud RecoveryPointId, the mount point and type, the volume images to
 * mount, optional share name and allowed group, a command id, an encryption passphrase, the core
 * id, and drive-letter settings.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Mounts;
using Replay.Common.Contracts.Security;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;
using Cloud.Common.Contracts.Storage;
using Replay.Common.Contracts.Cloud;

namespace Replay.Core.Contracts.Mounts
{
    /// <summary>
    /// Background job request to mount a recovery point locally.
    /// </summary>
    [DataContract(Name = "mountRequest", Namespace = DataContractNamespace.ApiDataContracts)]
    public class LocalMountJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "recoveryPoint")]
        public string RecoveryPointId { get; set; }

        /// <summary>
        /// A structured cloud id kept beside the string RecoveryPointId. Nothing here ties the two
        /// together.
        /// </summary>
        [DataMember(Name = "cloudRecoveryPoint")]
        public RecoveryPointId CloudRecoveryPointId { get; set;  }

        [DataMember(Name = "mountPoint")]
        public string MountPoint { get; set; }

        [DataMember(Name = "type")]
        public MountType MountType { get; set; }

        /// <summary>
        /// Selects a subset of the recovery point's volume images to mount.
        /// </summary>
        [DataMember(Name = "volumeImagesToMount")]
        public VolumeImageIdsCollection VolumeImagesToMount { get; set; }

        [DataMember(Name = "shareName")]
        public string ShareName { get; set; }

        /// <summary>
        /// Group allowed access to ShareName, held as plain text.
        /// </summary>
        [DataMember(Name = "shareAllowedGroup")]
        public string ShareAllowedGroup { get; set; }

        [DataMember(Name = "commandId")]
        public string CommandId { get; set; }

        /// <summary>
        /// The passphrase travels inside the request as an ordinary serialized string.
        /// </summary>
        [DataMember(Name = "encryptionKeyPassphrase")]
        public string EncryptionKeyPassphrase { get; set; }

        [DataMember(Name = "recoveryPointCoreId")]
        public Guid RecoveryPointCoreId { get; set; }

        /// <summary>
        /// DriveLetter is a separate member, and nothing in this type enforces that the two agree.
        /// </summary>
        [DataMember(Name = "mountToDriveLetter")]
        public bool MountToDriveLetter { get; set; }

        [DataMember(Name = "driveLetter")]
        public string DriveLetter { get; set; }
    }
}

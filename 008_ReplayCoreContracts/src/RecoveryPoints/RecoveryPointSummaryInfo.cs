using System;
using System.Linq;

using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Repositories;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Contains the key data of a recovery point.
    /// </summary>
    [DataContract(Name = "recoveryPointSummary", Namespace = HttpApiVersions.v20100501)]
    public class RecoveryPointSummaryInfo
    {
        /// <summary>
        /// Initializes a new instance of the RecoveryPointSummaryInfo class.
        /// </summary>
        public RecoveryPointSummaryInfo()
        {
            // Starts with empty collections so State and callers can enumerate without null
            // checks. Deserialization does not run this constructor, so either member can be null
            // when absent from the payload.
            VolumeImageSummaries = new VolumeImageSummaryInfoCollection();
            // The private setter still lets the serializer fill this member. EmitDefaultValue =
            // false means a null collection is left out of the output.
            EncryptionKeyIds = new EncryptionKeyIdsCollection();
        }

        /// <summary>
        /// Recovery Point id.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Recovery Point's parent agent id.
        /// </summary>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Recovery Point's parent repository identifier.
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Recovery Point's parent agent hostname.
        /// </summary>
        [DataMember(Name = "agentHostName")]
        public string AgentHostName { get; set; }

        /// <summary>
        /// Collection of all the Volumes in the agent.
        /// </summary>
        [DataMember(Name = "agentVolumes")]
        public VolumesCollection AgentVolumes { get; set; }

        /// <summary>
        /// Recovery Point timestamp.
        /// </summary>
        [DataMember(Name = "timeStamp")]
        public DateTime DateTimestamp { get; set; }

        /// <summary>
        /// Last time the Recovery Point was updated.
        /// </summary>
        [DataMember(Name = "lastModified")]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// Recovery Point state.
        /// </summary>
        public RecoveryPointComponentStates State
        {
            // Derived from the volume images and not a data member, so it is never serialized. It
            // is recomputed on every read.
            get
            {
                // ORs the flags of every image into one value. An empty collection gives None. A
                // null collection makes Aggregate throw, so VolumeImageSummaries must be set
                // first.
                RecoveryPointComponentStates rollupState = VolumeImageSummaries.Aggregate(RecoveryPointComponentStates.None, (current, next) => current | next.State);

                // Find the status by priority
                if (rollupState.HasFlag(RecoveryPointComponentStates.FailedChecks))
                {
                    // A single failed image outranks every other state. For example, Passed on one
                    // image and Failed on another gives FailedChecks.
                    return RecoveryPointComponentStates.FailedChecks;
                }
                if (rollupState.HasFlag(RecoveryPointComponentStates.RequiredChecks) ||
                    rollupState.HasFlag(RecoveryPointComponentStates.Inconsistent))
                {
                    // Keeps only RequiredChecks and/or Inconsistent, combined when both occur, and
                    // drops PassedChecks. For example, Passed | RequiredChecks | Inconsistent
                    // gives RequiredChecks | Inconsistent.
                    return (rollupState & RecoveryPointComponentStates.RequiredChecks) | (rollupState & RecoveryPointComponentStates.Inconsistent);
                }
                if (rollupState.HasFlag(RecoveryPointComponentStates.PassedChecks))
                {
                    return RecoveryPointComponentStates.PassedChecks;
                }

                // Reached when no image carries any of the checked flags, including when there are
                // no images.
                return RecoveryPointComponentStates.None;
            }
        }

        /// <summary>
        /// Size of the recovery point.
        /// </summary>
        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        /// <summary>
        /// Current status of the recovery point.
        /// </summary>
        [DataMember(Name = "status")]
        public RecoveryPointStatus Status { get; set; }

        /// <summary>
        /// Collection of images.
        /// </summary>
        [DataMember(Name = "volumeImages")]
        public VolumeImageSummaryInfoCollection VolumeImageSummaries { get; set; }

        /// <summary>
        /// Gets a collection of potential EncryptionKeyIds for the recovery point  
        /// </summary>
        [DataMember(Name = "encryptionKeyIds", EmitDefaultValue = false)]
        public EncryptionKeyIdsCollection EncryptionKeyIds { get; private set; }

        /// <summary>
        /// Is this a legacy recovery point?
        /// </summary>
        [DataMember(Name = "isLegacy", EmitDefaultValue = false)]
        public bool IsLegacy { get; set; }

        /// <summary>
        /// Flag indicating if the recovery point originated from an EC2 instance.
        /// </summary>
        [DataMember(Name = "isFromEC2")]
        public bool IsFromEC2Instance { get; set; }

        /// <summary>
        /// Indicates whether this recovery point is suitable for Export
        /// </summary>
        [DataMember(Name = "isSuitableForExport")]
        public bool IsSuitableForExport { get; set; }

        /// <summary>
        /// Repository type of this Recovery Point.
        /// </summary>
        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }

        /// <summary>
        /// Is Hidden?
        /// </summary>
        [DataMember(Name = "isService")]
        public bool IsHidden { get; set; }

        /// <summary>
        /// Is this recovery point relocated?
        /// </summary>
        [DataMember(Name = "isRelocated")]
        public bool IsRelocated { get; set; }

        /// <summary>
        /// Lock purpose flags indicating the purpose why this recovery point is locked.
        /// By default this is <see cref="VolumeImageLockPurposeFlags.None"/>, which is only the case if the
        /// recovery point has not been locked.
        /// See <see cref="IsLocked"/> to determine if the recovery point is truly unlocked or not.
        /// </summary>
        [DataMember(Name = "lockPurposeFlags")]
        public VolumeImageLockPurposeFlags LockPurposeFlags { get; set; }

        /// <summary>
        /// Is this recovery point locked?
        /// </summary>
        [DataMember(Name = "isLocked")]
        public bool IsLocked { get; set; }

        /// <summary>
        /// Is any part of this recovery point write locked?
        /// </summary>
        [DataMember(Name = "isWriteLocked")]
        public bool IsWriteLocked { get; set; }

        /// <summary>
        /// Is this recovery point agentless (no agent present)?
        /// </summary>
        [DataMember(Name = "isAgentless")]
        public bool IsAgentless { get; set; }
    }
}

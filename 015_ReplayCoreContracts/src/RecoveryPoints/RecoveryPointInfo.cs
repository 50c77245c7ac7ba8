/*
 * A serializable description of one recovery point: its agent, times, size, status, locking flags,
 * and the volume images and groups it holds. The constructor creates the four collections empty.
 * State is not serialized. It is recomputed on every read by OR-ing the states of the volume
 * groups, and each group ORs the states of its own images, so it always reflects the groups
 * present at that moment.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata.Storage;

    [DataContract(Name = "recoveryPoint", Namespace = ReplayDataContractNamespace.Value)]
    public class RecoveryPointInfo
    {
        #region Constructors

        public RecoveryPointInfo()
        {
            // These collections start empty so objects built here need no null checks.
            // DataContractSerializer skips constructors, so after deserialization a collection
            // absent from the payload is null.
            VolumeImages = new VolumeImageInfoCollection();
            EncryptionKeyIds = new EncryptionKeyIdsCollection();
            VolumeGroupInfos = new VolumeGroupInfoCollection();
            AgentVolumes = new VolumesCollection();
        }

        #endregion

        #region Properties

        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "agentHostName")]
        public string AgentHostName { get; set; }

        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        [DataMember(Name = "timeStamp")]
        public DateTime DateTimestamp { get; set; }

        [DataMember(Name = "lastModified")]
        public DateTime LastModified { get; set; }

        public RecoveryPointComponentStates State
        {
            get
            {
                // A bitwise OR over all groups, starting from None. For example, groups with
                // states A and A|B give A|B, and no groups give None. If VolumeGroupInfos is null,
                // Aggregate throws ArgumentNullException.
                return VolumeGroupInfos.Aggregate(RecoveryPointComponentStates.None, (current, next) => current | next.State);
            }
        }

        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        [DataMember(Name = "status")]
        public RecoveryPointStatus Status { get; set; }

        /// <summary>
        /// VolumeImages and VolumeGroupInfos are separate lists. Nothing here keeps them consistent
        /// with the images held inside each group.
        /// </summary>
        [DataMember(Name = "volumeImages")]
        public VolumeImageInfoCollection VolumeImages { get; private set; }

        [DataMember(Name = "volumeGroupInfos")]
        public VolumeGroupInfoCollection VolumeGroupInfos { get; private set; }
        
        /// <summary>
        /// With EmitDefaultValue false, the member is left out only when it is null. An empty list
        /// is still written.
        /// </summary>
        [DataMember(Name = "encryptionKeyIds", EmitDefaultValue = false)]
        public EncryptionKeyIdsCollection EncryptionKeyIds { get; private set; }

        [DataMember(Name = "isFromEC2")]
        public bool IsFromEC2Instance { get; set; }

        /// <summary>
        /// Written only when true, because false is the default and EmitDefaultValue is false.
        /// </summary>
        [DataMember(Name = "isLegacy", EmitDefaultValue = false)]
        public bool IsLegacy { get; set; }

        [DataMember(Name = "isSuitableForExport")]
        public bool IsSuitableForExport { get; set; }

        /// <summary>
        /// Volumes that were protected when this recovery point was created,
        /// NOT to be confused with VolumeImages (which were actually processed and stored).
        /// </summary>
        [DataMember(Name = "agentVolumes")]
        public VolumesCollection AgentVolumes { get; set; }

        /// <summary>
        /// This is the same repository type enum that RecoveryPointInfoFilter uses, qualified
        /// relative to the Replay namespace.
        /// </summary>
        [DataMember(Name = "repositoryType")]
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public Common.Contracts.Repositories.RepositoryType RepositoryType { get; set; }

        [DataMember(Name = "isLocked")]
        public bool IsLocked { get; set; }

        [DataMember(Name = "isWriteLocked")]
        public bool IsWriteLocked { get; set; } 

        /// <summary>
        /// A flags value that can combine several lock purposes. It is stored separately from
        /// IsLocked and IsWriteLocked, and is not derived from them.
        /// </summary>
        [DataMember(Name = "lockPurposeFlags")]
        public VolumeImageLockPurposeFlags LockPurposeFlags { get; set; }
        
        [DataMember(Name = "isAgentless")]
        public bool IsAgentless { get; set; }

        #endregion
    }
}

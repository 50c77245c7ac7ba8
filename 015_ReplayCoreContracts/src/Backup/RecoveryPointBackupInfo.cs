using Replay.Core.Contracts.BackupStorage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.Backup
{
    /// <summary>
    /// Represents all recovery points created during one backup session.
    /// </summary>
    [DataContract(Name = "recoveryPointBackupInfo", Namespace = ReplayConstants.DataContractNamespace)]
    public class RecoveryPointBackupInfo
    {
        /// <summary>
        /// Copies the given images into a fresh collection and assigns a new random Id, so every
        /// instance gets its own identity even when built from the same images. Passing null for
        /// the images fails inside AddRange.
        /// </summary>
        public RecoveryPointBackupInfo(IEnumerable<VolumeImageBackupSummary> volumeImages)
        {
            VolumeImages = new VolumeImageBackupSummaryCollection();
            VolumeImages.AddRange(volumeImages);

            Id = Guid.NewGuid();
        }

        /// <summary>
        /// All recovery points created during one backup session.
        /// </summary>
        [DataMember(Name = "volumeImageBackupInfoCollection")]
        public VolumeImageBackupSummaryCollection VolumeImages { get; private set; }

        /// <summary>
        /// Id of the recovery point collection.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; private set; }
        
        /// <summary>
        /// Id of the agent.
        /// </summary>
        public Guid AgentId
        {
            get
            {
                // The agent is taken from the first image only. Every image in one session is
                // assumed to share it, and an empty collection yields Guid.Empty.
                var firstImage = VolumeImages.FirstOrDefault();
                return firstImage != null
                    ? firstImage.AgentId
                    : Guid.Empty;
            }            
        }

        /// <summary>
        /// Time when the backup was requested.
        /// </summary>
        public DateTime UtcCreateTimestamp 
        { 
            get
            {
                // Uses the first image's creation time and returns DateTime.MinValue when there
                // are no images.
                var firstImage = VolumeImages.FirstOrDefault();
                return firstImage != null
                         ? firstImage.UtcCreatedTimestamp
                         : DateTime.MinValue;
            }
        }
        
        /// <summary>
        /// User-friendly name to explain user actions with this recovery point container.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Joins the names with "','", so the images "C:" and "D:" give C:','D:, ready to
                // sit inside single quotes in a message.
                return string.Join("','",VolumeImages.Select(x => x.DisplayName).ToArray());
            }
        }

        /// <summary>
        /// Id of the encryption key that was used to encrypt data in this recovery point collection.
        /// </summary>
        public IEnumerable<string> EncryptionKeysIds
        {
            get
            {
                // Null key ids are dropped and duplicates are merged, so two images sharing one
                // key report it once.
                var ids = VolumeImages
                            .Select(i => i.EncryptionKeyId)
                            .Where(k => k != null)
                            .Distinct()
                            .ToList();

                // Returns null rather than an empty list when no image is encrypted, so callers
                // must check for null.
                return ids.Any() ? ids : null;
            }
        }

        /// <summary>
        /// True only when the collection is not empty and every volume that any image depends on is
        /// itself among the images.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                return VolumeImages.Count > 0 &&
                    VolumeImages.SelectMany(x => x.DependentVolumeNames).Distinct().All(dvn => VolumeImages.Any(i => i.VolumeName.Equals(dvn)));
            }
        }
    }
}

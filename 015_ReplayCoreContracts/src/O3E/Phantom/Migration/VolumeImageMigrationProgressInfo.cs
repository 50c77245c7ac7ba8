using System;
using System.Runtime.Serialization;
using DatabaseClient.Contracts.Attributes;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// Contains information about the migration process with particular volume image.
    /// </summary>
    [Serializable]
    [DataContract(Name = "volumeImageMigrationProgressInfoPhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    [DatabaseSerializable(DatabaseGroup = "O3EMigration")]
    public class VolumeImageMigrationProgressInfo : IEquatable<VolumeImageMigrationProgressInfo>
    {
        #region Properties

        /// <summary>Gets or sets the VI unique id.     </summary>
        /// <value>The VI unique id.</value>
        [TableKey]
        [DataMember(Name = "migrationId", Order = 1)]
        public string VolumeImageReallyUniqueId { get; set; }

        /// <summary>Gets or sets the total work.     </summary>
        /// <value>The total work.</value>
        [DataMember(Name = "totalWork", Order = 2)]
        public ulong TotalWork { get; set; }

        /// <summary>Current status of volume image migration      </summary>
        [DataMember(Name = "migrationState", Order = 3)]
        public VolumeImageMigrationStatus MigrationState { get; set; }

        /// <summary>Gets or sets the number in a migration queue     </summary>
        [DataMember(Name = "number", Order = 4)]
        public int Number { get; set; }

        /// <summary>Indicates that during migration incremental vi was used as base     </summary>
        /// <value>
        ///   <c>true</c> if [incremental as base]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "incrementalAsBase", Order = 5)]
        public bool IncrementalAsBase { get; set; }

        /// <summary>
        /// Parent epoch of reassigned chain.     
        /// </summary>
        /// <value>
        /// The reassigned parent epoch.
        /// </value>
        [DataMember(Name = "reassignedParentEpoch", Order = 6)]
        public uint ReassignedParentEpoch { get; set; }

        /// <summary>
        /// Chain head epoch of reassigned chain. Actually this is epoch of vi which is used as base instead of original
        /// </summary>
        /// <value>
        /// The reassigned epoch.
        /// </value>
        [DataMember(Name = "reassignedEpoch", Order = 7)]
        public uint ReassignedEpoch { get; set; }

        /// <summary>
        /// Gets or sets the volume image creation timestamp.
        /// </summary>
        /// <value>
        /// The volume image creation timestamp.
        /// </value>
        [DataMember(Name = "volumeImageCreationTimestamp", Order = 8)]
        public DateTime VolumeImageCreationTimestamp { get; set; }

        /// <summary>
        /// The reassigned restored epoch
        /// </summary>
        [DataMember(Name = "reassignedRestoredEpoch", Order = 9)]
        public uint ReassignedRestoredEpoch { get; set; }

        #endregion

        #region IEquatable<VolumeImageMigrationProgressInfo> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(VolumeImageMigrationProgressInfo other)
        {
            // Identity is the unique id alone. Progress, state and epochs are ignored, so two
            // snapshots of the same image at different stages compare equal.
            return other != null && VolumeImageReallyUniqueId == other.VolumeImageReallyUniqueId;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as VolumeImageMigrationProgressInfo);
        }

        /// <summary>
        /// Returns a hash code based on the unique id.
        /// </summary>
        public override int GetHashCode()
        {
            return VolumeImageReallyUniqueId == null ? 0 : VolumeImageReallyUniqueId.GetHashCode();
        }

        #endregion
    }
}

/*
 * Base data contract for where a backup is written: a path plus a segment recycle action, with
 * local, network, cloud, Amazon and tape subtypes. The KnownType attributes let the data contract
 * serializer read each listed subtype wherever a BackupLocation is declared. Equality is
 * value-based and type-strict. Two locations match only when their runtime types are identical and
 * their paths are equal, and subtypes add their own fields.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Tapes;

namespace Replay.Core.Contracts.Backup.Locations
{
    [Serializable]
    [DataContract(Name = "backupLocation", Namespace = GlobalConstants.Namespace)]
    [KnownType(typeof(LocalBackupLocation))]
    [KnownType(typeof(NetworkBackupLocation))]
    [KnownType(typeof(CloudBackupLocation))]
    [KnownType(typeof(AmazonCloudBackupLocation))]
    [KnownType(typeof(TapeDeviceLocation))]
    [KnownType(typeof(TapeSessionLocation))]
    public class BackupLocation
    {
        [DataMember(Name = "path")]
        public string Path { get; set; }

        [DataMember(Name = "recycleAction")]
        public SegmentRecycleAction RecycleAction { get; set; }

        /// <summary>
        /// Handles null before calling Equals, so two nulls give true and one null gives false
        /// without throwing.
        /// </summary>
        public static bool operator == (BackupLocation left, BackupLocation right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }

            return left.Equals(right);
        }
        
        public static bool operator != (BackupLocation left, BackupLocation right)
        {
            return !(left == right);
        }
        
        public override bool Equals(object obj)
        {
            // Comparing GetType, rather than using an is check, makes a local and a network
            // location with the same path unequal and keeps Equals symmetric across subtypes.
            if (ReferenceEquals(null, obj) || GetType() != obj.GetType())
            {
                return false;
            }

            BackupLocation location = (BackupLocation)obj;
            // The string comparison is ordinal and case-sensitive, and RecycleAction takes no part
            // in it.
            return Path == location.Path;
        }

        public override int GetHashCode()
        {
            // A null path hashes to 0, consistent with two null paths comparing equal.
            return Path == null ? 0 : Path.GetHashCode();
        }
    }

    [Serializable]
    [CollectionDataContract(Name = "backupLocations", ItemName = "backupLocation", Namespace = GlobalConstants.Namespace)]
    public class BackupLocationCollection : System.Collections.ObjectModel.Collection<BackupLocation>
    {
        public BackupLocationCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes through
        /// either one show in both.
        /// </summary>
        public BackupLocationCollection(System.Collections.Generic.IList<BackupLocation> locations)
            : base(locations)
        {
        }
    }
}

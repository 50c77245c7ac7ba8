/*
 * One metadata entry in recovery point storage: an id, an index file id, a name, the original
 * length and a state. Its identity for equality and hashing is the Id alone.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    [Serializable]
    [DataContract]
    public class RecoveryPointMetadataEntry : IEquatable<RecoveryPointMetadataEntry>
    {
        [DataMember(Order = 1)]
        public Guid Id { get; set; }

        [DataMember(Order = 2)]
        public ulong IndexFileId { get; set; }

        [DataMember(Order = 3)]
        public string Name { get; set; }

        [DataMember(Order = 4)]
        public ulong OriginalLength { get; set; }

        [DataMember(Order = 5)]
        public RecoveryPointMetadataEntryState State { get; set; }

        /// <summary>
        /// Two entries are equal when their Ids match, even if their names, lengths or states
        /// differ; a null other is never equal.
        /// </summary>
        public bool Equals(RecoveryPointMetadataEntry other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime types must match, so an instance of a derived type never equals a
            // base instance with the same Id.
            if (obj.GetType() != GetType()) return false;
            return Equals((RecoveryPointMetadataEntry) obj);
        }

        /// <summary>
        /// The hash comes from Id only, to agree with Equals. Changing Id while the entry sits in a
        /// hash-based collection makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}

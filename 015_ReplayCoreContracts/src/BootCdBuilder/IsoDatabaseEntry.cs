using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents database entry containing metadata of a single ISO image.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "isoEntry",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class IsoDatabaseEntry : IComparable<IsoDatabaseEntry>, IEquatable<IsoDatabaseEntry>
    {
        /// <summary>
        /// Gets or sets the identifier of the entry.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the path to ISO file.
        /// </summary>
        [DataMember(Name = "outputIsoFile")]
        public string OutputIsoFile { get; set; }

        /// <summary>
        /// Gets or sets the path to ISOBUILD.LOG file.
        /// </summary>
        [DataMember(Name = "outputLogFile")]
        public string OutputLogFile { get; set; }

        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="WindowsPeType"/> value specifying the type of the related Windows PE.
        /// </summary>
        [DataMember(Name = "petype")]
        public WindowsPeType PEType { get; set; }
         
        /// <summary>
        /// Compares this <see cref="IsoDatabaseEntry"/> instance with another <see cref="IsoDatabaseEntry"/> by timestamp.
        /// </summary>
        /// <param name="other"> The second <see cref="IsoDatabaseEntry"/>.</param>
        /// <returns>1 if this timestamp is greater, 0 if they are equal, otherwise -1.</returns>
        public int CompareTo(IsoDatabaseEntry other)
        {
            // Entries are ordered by Timestamp only. Two entries with different Ids but the same
            // Timestamp compare as 0, even though == treats them as different. A null other throws
            // NullReferenceException.
            if (Timestamp < other.Timestamp)
            {
                return -1;
            }

            if (Timestamp > other.Timestamp)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Returns a hash code with algorithm defined for <see cref="IsoDatabaseEntry"/>.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // This hash uses Id alone, matching ==, which compares Id alone.
            return Id.GetHashCode();
        }

        /// <summary>
        /// Returns whether this instance equals to <paramref name="other"/>.
        /// </summary>
        /// <param name="other">Another <see cref="IsoDatabaseEntry"/> to compare.</param>
        /// <returns>True if the instances are equal.</returns>
        public bool Equals(IsoDatabaseEntry other)
        {
            // Equality is decided only by Id, through operator ==. The null check here keeps
            // Equals(null) false, and the operator makes no call back into Equals, so there is no
            // recursion.
            return other != null && this == other;
        }

        /// <summary>
        /// Returns whether this instance equals to the argument as an object.
        /// </summary>
        /// <param name="obj">Another object to get it compared with.</param>
        /// <returns>True if the instances are equal.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as IsoDatabaseEntry);
        }

        /// <summary>
        /// Implements "==" comparing for EntryMetadata instances.
        /// </summary>
        /// <param name="leftHandSide">The left one.</param>
        /// <param name="rightHandSide">The right one.</param>
        /// <returns>True if the instances are equal.</returns>
        public static bool operator ==(IsoDatabaseEntry leftHandSide, IsoDatabaseEntry rightHandSide)
        {
            // ReferenceEquals is needed here because writing == null inside this operator would
            // call the operator again and recurse forever.
            if (ReferenceEquals(leftHandSide, null) && ReferenceEquals(rightHandSide, null))
            {
                return true;
            }

            if (ReferenceEquals(leftHandSide, null) || ReferenceEquals(rightHandSide, null))
            {
                return false;
            }

            // Only Id decides equality. Timestamp, the paths and PEType are ignored.
            return leftHandSide.Id == rightHandSide.Id;
        }

        /// <summary>
        /// Implements "!=" comparing for EntryMetadata instances.
        /// </summary>
        /// <param name="leftHandSide">The left one.</param>
        /// <param name="rightHandSide">The right one.</param>
        /// <returns>True if the instances are not equal.</returns>
        public static bool operator !=(IsoDatabaseEntry leftHandSide, IsoDatabaseEntry rightHandSide)
        {
            return !(leftHandSide == rightHandSide);
        }

        /// <summary>
        /// Implements "<" comparing for EntryMetadata instances.
        /// </summary>
        /// <param name="leftHandSide">The left one.</param>
        /// <param name="rightHandSide">The right one.</param>
        /// <returns>True if the left instance is lesser than the right.</returns>
        public static bool operator <(IsoDatabaseEntry leftHandSide, IsoDatabaseEntry rightHandSide)
        {
            // Unlike ==, the < and > operators do not check for null, so a null operand throws.
            return leftHandSide.Timestamp < rightHandSide.Timestamp;
        }

        /// <summary>
        /// Implements ">" comparing for EntryMetadata instances.
        /// </summary>
        /// <param name="leftHandSide">The left one.</param>
        /// <param name="rightHandSide">The right one.</param>
        /// <returns>True if the left instance is greater than the right.</returns>
        public static bool operator >(IsoDatabaseEntry leftHandSide, IsoDatabaseEntry rightHandSide)
        {
            return leftHandSide.Timestamp > rightHandSide.Timestamp;
        } 
    }
}

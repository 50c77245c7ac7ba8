namespace Replay.Common.Contracts.Transfer
{
    using System;

    /// <summary>
    /// VSS Writer which to be excluded from transfer operations.
    /// </summary>
    [Serializable]
    public struct ExcludedWriter
    {
        /// <summary>
        /// GUID identifying VSS Writer.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// VSS Writer name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Overriding object equality.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>True if both objects are the same.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            // The type test rejects null and boxed values of any other type before the cast
            // unboxes the value.
            return obj is ExcludedWriter
                   && this.Equals((ExcludedWriter)obj);
        }

        /// <summary>
        /// Generating hash code for the object.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // 397 is an odd multiplier that spreads the Id hash before the name hash is mixed in.
            // A null Name adds 0, which agrees with Equals treating two null names as equal.
            return (this.Id.GetHashCode() * 397) ^ (this.Name != null ? this.Name.GetHashCode() : 0);
        }

        /// <summary>
        /// Compares this instance with another one.
        /// </summary>
        /// <param name="other">Another instance to compare to.</param>
        /// <returns>True if the objects are equal.</returns>
        public bool Equals(ExcludedWriter other)
        {
            // Name comparison here is ordinal and case-sensitive, unlike CorrespondsToVssWriter.
            // Two exclusions whose names differ only in case are therefore distinct entries.
            return this.Id.Equals(other.Id) && string.Equals(this.Name, other.Name);
        }

        /// <summary>
        /// Override user-defined == operator.
        /// </summary>
        /// <param name="left">Left operand.</param>
        /// <param name="right">Right operand.</param>
        /// <returns>True if the objects are equal.</returns>
        public static bool operator ==(ExcludedWriter left, ExcludedWriter right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Override user-defined != operator.
        /// </summary>
        /// <param name="left">Left operand.</param>
        /// <param name="right">Right operand.</param>
        /// <returns>True if the objects are not equal.</returns>
        public static bool operator !=(ExcludedWriter left, ExcludedWriter right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Checks whether the VSS Writer corresponds to this ExcludedWriter.
        /// </summary>
        /// <param name="vssWriter">VSS Writer.</param>
        /// <returns>True if the VSS Writer corresponds to this writer exclusion.</returns>
        public bool CorrespondsToVssWriter(VssWriter vssWriter)
        {
            // A null or empty Name matches any writer with the same Id. Otherwise the name must
            // also match, ignoring case. vssWriter must not be null.
            return this.Id == vssWriter.WriterId &&
                   (string.IsNullOrEmpty(this.Name) ||
                    string.Equals(this.Name, vssWriter.WriterName, StringComparison.OrdinalIgnoreCase));
        }
    }
}

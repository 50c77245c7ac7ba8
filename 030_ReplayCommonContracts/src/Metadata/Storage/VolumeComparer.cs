using System.Collections.Generic;

namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Compares volumes based on their GUID names
    /// </summary>
    public class VolumeComparer : IEqualityComparer<Volume>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type <paramref name="T"/> to compare.</param><param name="y">The second object of type <paramref name="T"/> to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(Volume x, Volume y)
        {
            // Equality rests only on Name; two volumes with the same Name but different other data
            // count as one, for example when de-duplicating with Distinct. A null x or y throws
            // NullReferenceException, as does == if Name's type dereferences either operand.
            return x.Name == y.Name;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        /// <exception cref="T:System.ArgumentNullException">The type of <paramref name="obj" /> is a reference type and <paramref name="obj" /> is null.</exception>
        public int GetHashCode(Volume obj)
        {
            // Must stay consistent with Equals: both use only Name. A null obj or a null Name
            // throws here, so sets and dictionaries keyed with this comparer cannot hold such
            // volumes.
            return obj.Name.GetHashCode();
        }
    }
}

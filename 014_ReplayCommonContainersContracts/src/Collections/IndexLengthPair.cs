namespace Replay.Common.Containers.Contracts.Collections
{
	/// <summary>
	/// Fields are public and mutable, so changing one while the pair sits in a hash set or
	/// dictionary loses it.
	/// </summary>
	public class IndexLengthPair
	{
		public ulong Index;
		public ulong Length;

		/// <summary>
		/// Equatable Equals override to test a <see cref="IndexLengthPair"/> against the current instance.
		/// </summary>
		/// <param name="obj">An object which is (possibly) a <see cref="IndexLengthPair"/>.</param>
		/// <returns>True if the passed object is non-null and its values are identical to this instance.</returns>
		public override bool Equals(object obj)
		{
			IndexLengthPair other = obj as IndexLengthPair;
			return other != null && Index == other.Index && Length == other.Length;
		}

		/// <summary>
		/// Forcing this as well, since we overrode <see cref="Equals"/>.
		/// </summary>
		/// <returns>An integer.</returns>
		public override int GetHashCode()
		{
			// XOR means a pair and its swap hash alike, e.g. (3,5) and (5,3); equal fields always
			// share a hash.
			return Index.GetHashCode() ^ Length.GetHashCode();
		}
	}
}

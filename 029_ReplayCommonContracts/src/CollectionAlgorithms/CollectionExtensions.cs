/*
 * Adds every item of one sequence to an existing collection in enumeration order, and does nothing
 * when either side is null; whether duplicates are kept is up to the target's own Add.
 */
using System.Collections.Generic;

namespace Replay.Common.Contracts.CollectionAlgorithms
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> currentCollection, IEnumerable<T> otherCollection)
        {
            if (currentCollection == null || otherCollection == null)
            {
                return;
            }

            foreach (var item in otherCollection)
            {
                currentCollection.Add(item);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace GarneNor.LicensePortal.Helpers
{
    public static class EnumerableExtensions
    {
        /// <summary>
        ///     Returns the single element in sequence if there's only one, else default(T) (or optional parameter)
        /// </summary>
        public static T OnlyOrDefault<T>(this IEnumerable<T> source, T defaultValue = default(T))
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Two elements are enough to tell one from many; for example, [5] gives 5 while [5, 6]
            // gives defaultValue.
            List<T> pair = source.Take(2).ToList(); // Micro optimization to avoid enumerating the whole sequence when it contains many elements.

            // Return the default value if sequence does not have exactly 1 element.
            return pair.Count != 1 ? defaultValue : pair.First();
        }
    }
}

/*
 * Two sequence helpers: a swap sort whose order comes from a caller predicate, and a set
 * containment test.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class EnumerableExtension
    {
        /// <summary>
        /// Arguments are checked at call time because the method returns a list instead of
        /// yielding; the source is copied and left unchanged.
        /// </summary>
        public static IEnumerable<T> BubbleSort<T>(this IEnumerable<T> source, Func<IEnumerable<T>, T, bool> comparison)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (comparison == null)
            {
                throw new ArgumentNullException("comparison");
            }

            var elements = new List<T>(source);
            bool swapped;
            do
            {
                swapped = false;
                // Each pass walks from the end; true for (items before i, item i) swaps item i one
                // step forward, e.g. [a, b, c] becomes [a, c, b]. Passes stop only after one makes
                // no swap.
                for (int i = elements.Count - 1; i > 0; --i)
                {
                    if (comparison(elements.Take(i), elements[i]))
                    {
                        var tmp = elements[i - 1];
                        elements[i - 1] = elements[i];
                        elements[i] = tmp;
                        swapped = true;
                    }
                }
            }
            while (swapped);

            return elements;
        }

        public static bool ContainsAllElementsOf<T>(this IEnumerable<T> superset, IEnumerable<T> subset)
        {
            // Except uses default equality and set semantics, so duplicates in subset do not
            // matter and an empty subset gives true.
            return !subset.Except(superset).Any();
        }
    }
}

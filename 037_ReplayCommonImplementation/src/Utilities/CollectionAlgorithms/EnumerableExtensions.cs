using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Replay.Common.Implementation.Utilities.CollectionAlgorithms
{
    /// <summary>
    /// Extension helpers; all except LazyApply enumerate the source eagerly within the call.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Traverses the source on the first call and applies the <see cref="action"/>
        /// to each element of the source
        /// </summary>
        /// <typeparam name="T">element type of the source collection</typeparam>
        /// <param name="source">the collection to traverse</param>
        /// <param name="action">the action to apply</param>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // A null source throws NullReferenceException here, not ArgumentNullException.
            foreach (var element in source)
            {
                action(element);
            }
        }

        /// <summary>
        /// Traverses the source on the first call and applies the <see cref="action"/>
        /// to each element of the source
        /// </summary>
        /// <typeparam name="T">element type of the source collection</typeparam>
        /// <param name="source">the collection to traverse</param>
        /// <param name="action">the action to apply</param>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            // The index is the zero-based position; for {"a","b"} the calls are action("a",0) then
            // action("b",1).
            source
                .Select((e, i) => (Action)(() => action(e, i)))
                .ForEach(f => f());
        }

        /// <summary>
        /// Returns the source elements and apply a given action to each one of them in a single pass
        /// </summary>
        /// <typeparam name="T">element type of the collection</typeparam>
        /// <param name="source">the collection to enumerate</param>
        /// <param name="action">the action to apply</param>
        /// <returns>returns a collection you passed as an argument</returns>
        public static IEnumerable<T> Apply<T>(this IEnumerable<T> source, Action<T> action)
        {
            // An array is returned as the same instance, so the caller sees changes made by
            // action. Other sources are materialized once so a lazy source is not enumerated
            // twice.
            var result = source as T[] ?? source.ToArray();

            foreach (var element in result)
            {
                action(element);
            }

            return result;
        }

        /// <summary>
        /// Applies the <see cref="T"/> action to all the elements that satisfy the <see cref="T"/> predicate
        /// </summary>
        /// <typeparam name="T">element type of the collection</typeparam>
        /// <param name="source">the collection to traverse</param>
        /// <param name="action">the action to apply</param>
        /// <param name="predicate">the predicate to filter</param>
        /// <returns></returns>
        public static IEnumerable<T> ApplyWhere<T>(
            this IEnumerable<T> source,
            Action<T> action,
            Func<T, bool> predicate)
        {
            var result = source as T[] ?? source.ToArray();

            // Only matching elements get the action, but every element is returned.
            foreach (var element in result.Where(predicate))
            {
                action(element);
            }

            return result;
        }

        /// <summary>
        /// This lazy operational analog of <see cref="Apply{T}(IEnumerable{T}, Action{T})"/>
        /// </summary>
        /// <typeparam name="T">element type of the collection</typeparam>
        /// <param name="source">the collection to traverse</param>
        /// <param name="action">the action to apply</param>
        /// <returns>a lazy collection of the elements</returns>
        public static IEnumerable<T> LazyApply<T>(this IEnumerable<T> source, Action<T> action)
        {
            // The action runs only as the result is enumerated, before each element is yielded,
            // and again on every enumeration.
            foreach(var element in source)
            {
                action(element);
                yield return element;
            }
        }

        /// <summary>
        /// Determines the index of the first element that satisfies the predicate. Otherwise -1 is returned
        /// </summary>
        /// <typeparam name="T">element type of the collection</typeparam>
        /// <param name="source">the collection to traverse</param>
        /// <param name="predicate">the predicate to check</param>
        /// <returns>the lowest index value where the first element that satisfies the predicate. Otherwise -1 is returned</returns>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            using (var enumerator = source.GetEnumerator())
            {
                int i = 0;
                while (true)
                {
                    // An empty source or no match returns -1; enumeration stops at the first
                    // match.
                    if (!enumerator.MoveNext()) return -1;
                    if (predicate(enumerator.Current)) return i;
                    ++i;
                }
            }
        }

        /// <summary>
        /// Returns a collection of the duplicates from a passed one
        /// </summary>
        /// <typeparam name="T">element type of the collection</typeparam>
        /// <param name="source">the collection to traverse</param>
        /// <returns>a collection of the duplicates from a passed one</returns>
        public static IEnumerable<T> Duplicates<T>(this IEnumerable<T> source) =>
            from item in source
            group item by item into g
            where g.Count() > 1
            select g.Key;

        /// <summary>
        /// Splits the values of a given collection by key
        /// </summary>
        /// <typeparam name="T">element type of the collection</typeparam>
        /// <param name="source">the collection to traverse</param>
        /// <param name="predicate">the predicate to check </param>
        /// <returns>a dictionary indexed by <see cref="bool"/> key</returns>
        public static IDictionary<bool, IList<T>> Separate<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            // Both keys exist up front, so result[true] and result[false] are always present, even
            // for an empty source.
            var result = new Dictionary<bool, IList<T>>
            {
                [true] = new List<T>(),
                [false] = new List<T>()
            };

            foreach (var value in source)
            {
                // The predicate runs once per element and order is kept; {1,2,3} split on odd
                // gives true:[1,3], false:[2].
                result[predicate(value)].Add(value);
            }

            return result;
        }

        /// <summary>
        /// Computes the sum of a sequence of <see cref="ulong"/> values.
        /// </summary>
        /// <param name="source">A sequence of <see cref="ulong"/> values to calculate the sum of.</param>
        /// <returns>The sum of the sequence of values.</returns>
        /// <exception cref="System.ArgumentNullException">source is null.</exception>
        public static ulong Sum(this IEnumerable<ulong> source) =>
            source.Aggregate(0UL, (x, y) => x + y);

        /// <summary>
        /// Returns concurrent dictionary from collection
        /// </summary>
        /// <typeparam name="TObj">The type of elements in the collection</typeparam>
        /// <typeparam name="TKey">The type of keys in the dictionary</typeparam>
        /// <typeparam name="TValue">The type of values in the dictionary</typeparam>
        /// <param name="source">Collection used to generate dictionary</param>
        /// <param name="keySelector">Selector for dictionary key</param>
        /// <param name="valueSelector">Selector for dictionary value</param>
        /// <returns>Created <see cref="ConcurrentDictionary{TKey,TValue}"/> instance</returns>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> parameter is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="keySelector"/> parameter is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="valueSelector"/> parameter is null.</exception>
        public static ConcurrentDictionary<TKey, TValue> ToConcurrentDictionary<TObj, TKey, TValue>(
            this IEnumerable<TObj> source,
            Func<TObj, TKey> keySelector,
            Func<TObj, TValue> valueSelector) =>
            new ConcurrentDictionary<TKey, TValue>(
                source.Select(s => new KeyValuePair<TKey, TValue>(keySelector(s), valueSelector(s))));

        /// <summary>
        /// Check if one sequence contains all elements from another one
        /// </summary>
        /// <typeparam name="T">type of the collection</typeparam>
        /// <param name="superset">the sequence to check</param>
        /// <param name="subset">the sequence to search for</param>
        /// <returns>true if sequence contains target elements</returns>
        public static bool ContainsAllElementsOf<T>(this IEnumerable<T> superset, IEnumerable<T> subset) =>
            !subset.Except(superset).Any();

        /// <summary>
        /// Indicates whether a specified sequence is null or empty
        /// </summary>
        /// <typeparam name="T">Element type of the sequence</typeparam>
        /// <param name="source">Sequence to check.</param>
        /// <returns>True if sequence parameter is null or empty otherwise false.</returns>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) =>
            source == null || !source.Any();

        /// <summary>
        /// Conversion of the item to list
        /// </summary>
        /// <typeparam name="T">Element type of the sequence</typeparam>
        /// <param name="source">the item to wrap</param>
        /// <returns>a list of one element</returns>
        public static IList<T> WrapToList<T>(this T source) => new[] { source };
    }
}

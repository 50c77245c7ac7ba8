using System;
using System.Collections.Generic;
using System.Linq;

namespace Replay.Common.Containers.Implementation.Collections {
  public static class EnumerableExtension {
    /// <summary>
    /// Performs bubble sort using the specified comparison function.
    /// </summary>
    /// <param name="comparison">Function that receives the items before item[n] and item[n]; returns true to swap item[n - 1] and item[n].</param>
    public static IEnumerable<T> BubbleSort<T>(this IEnumerable<T> source, Func<IEnumerable<T>, T, bool> comparison) {
      if (source == null) {
        throw new ArgumentNullException("source");
      }
      if (comparison == null) {
        throw new ArgumentNullException("comparison");
      }

      // Source is enumerated once into a copy. The input is never reordered, and the sorted copy
      // is returned.
      var list = new List<T>(source);
      bool swapped;

      do {
        swapped = false;
        // Each step passes the items before i and item i. Passes repeat until one makes no swap,
        // so a comparison that always returns true never finishes.
        for (var i = list.Count - 1; i > 0; i--) {
          if (comparison(list.Take(i), list[i])) {
            var temp = list[i - 1];
            list[i-1] = list[i];
            list[i] = temp;
            swapped = true;
          }
        }
      } while (swapped);

      return list;
    }
  }
}

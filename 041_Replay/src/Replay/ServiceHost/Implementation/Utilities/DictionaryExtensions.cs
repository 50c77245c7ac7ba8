/*
 * Removes every dictionary entry whose key satisfies a predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Replay.ServiceHost.Implementation.Utilities
{
    public static class DictionaryExtensions
    {
        public static void RemoveAll<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, Func<TKey, bool> predicate)
        {
            // The matching keys are copied with ToList first, because removing entries while
            // enumerating Keys would throw.
            foreach (var key in dictionary.Keys.Where(predicate).ToList())
            {
                dictionary.Remove(key);
            }
        }
    }
}

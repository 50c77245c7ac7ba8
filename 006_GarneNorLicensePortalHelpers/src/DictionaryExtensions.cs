/*
 * Copies every entry of other into me through the indexer, so existing keys take other's value,
 * and returns me itself for chaining.
 */
using System.Collections.Generic;

namespace GarneNor.LicensePortal.Helpers
{
    public static class DictionaryExtensions
    {
        public static TDictionary Merge<TDictionary, TKey, TValue>(this TDictionary me, IDictionary<TKey, TValue> other)
            where TDictionary : IDictionary<TKey, TValue>
        {
            foreach (var item in other)
            {
                me[item.Key] = item.Value;
            }

            return me;
        }
    }
}

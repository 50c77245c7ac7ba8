/*
 * Substitutes mapped values for placeholder keys inside a message string.
 */
using System.Collections.Generic;
using System.Linq;

namespace Replay.Localization.Base.Contracts
{
    public static class StringExtensions
    {
        public static string ReplacePlaceholders(this string message, IDictionary<string, string> placeholdersReplacements)
        {
            // Keys are replaced one after another in enumeration order. An empty message or a null
            // map returns the message unchanged.
            return !string.IsNullOrEmpty(message) && placeholdersReplacements != null ? placeholdersReplacements.Aggregate(message, (current, keyValuePair) => current.Replace(keyValuePair.Key, keyValuePair.Value)) : message;
        }
    }
}

/*
 * String list with a fixed data contract name that compares by content while ignoring order, with
 * a hash that also ignores order, so equal collections hash alike.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Replay.Common.Contracts.CollectionDataContracts
{
    [Serializable]
    [CollectionDataContract(Name = "stringCollection", ItemName = "string", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class StringCollection : Collection<string>
    {
        public StringCollection()
        {
        }

        public StringCollection(IList<string> list)
            : base(list)
        {
        }

        [SuppressMessage(
            "Microsoft.StyleCop.CSharp.OrderingRules",
            "SA1201:ElementsMustAppearInTheCorrectOrder",
            Justification = "Made sense...")]
        public override bool Equals(object obj)
        {
            var other = obj as StringCollection;

            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Counts must match and each item here must be found in other using ordinal string
            // equality, so ["a","b"] equals ["b","a"].
            return Count == other.Count && this.All(other.Contains);
        }

        public override int GetHashCode()
        {
            // XOR of the element hashes, with null counting as 0; an empty collection hashes to 0.
            return Enumerable.Aggregate(this, 0, (current, item) => current ^ (item != null ? item.GetHashCode() : 0));
        }
    }
}

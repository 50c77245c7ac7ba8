using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Transfer.TransferSchedule
{
    /// <summary>
    /// A collection of TransferScheduleItem (Used instead of IEnumerable for semantically equivalent collection equality test for data binding).
    /// </summary>
    [Serializable, CollectionDataContract(
        Name = "transferScheduleItemsCollection",
        ItemName = "transferScheduleItem",
        Namespace = "http://contracts.example/management/api/2010/05")]
    public class TransferScheduleItemsCollection : Collection<TransferScheduleItem>
    {
        public TransferScheduleItemsCollection()
        {
        }

        public TransferScheduleItemsCollection(IList<TransferScheduleItem> items)
            : base(items)
        {
        }

        #region Equals and GetHashCode implementation

        public override bool Equals(object obj)
        {
            var other = obj as TransferScheduleItemsCollection;

            if (other == null)
                return false;

            // Order and duplicates are ignored: {A, A, B} equals {B, A}. Only another
            // TransferScheduleItemsCollection can be equal, never a plain list holding the same
            // items.
            return new HashSet<TransferScheduleItem>(this).SetEquals(other);
        }

        public override int GetHashCode()
        {
            // XOR of item hashes ignores order, so collections equal as sets by Equals hash alike.
            // Each distinct item counts once, matching the set comparison.
            return this.Distinct().Aggregate(17, (current, item) => current ^ item.GetHashCode());
        }

        #endregion
    }
}

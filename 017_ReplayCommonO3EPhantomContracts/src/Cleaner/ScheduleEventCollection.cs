/*
 * A serializable collection of schedule events whose equality ignores order and duplicates, with a
 * hash code that agrees with that rule.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Cleaner
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;

    [CollectionDataContract(ItemName = "scheduleEventItem", Namespace = "http://vendor.example/management/api/2010/05", Name = "scheduleEventCollection")]
    [Serializable]
    public class ScheduleEventCollection : Collection<ScheduleEvent>
    {
        [SuppressMessage("ReSharper", "SuspiciousTypeConversion.Global")]
        public override bool Equals(object obj)
        {
            var collection = obj as ScheduleEventCollection;
            // Set comparison using ScheduleEvent's own equality: [A, A, B] equals [B, A]; a null
            // or a different type gives false.
            return collection != null && new HashSet<ScheduleEvent>(this).SetEquals(collection);
        }

        public override int GetHashCode()
        {
            // XOR over the distinct items, seeded with 17, so both collections in the example
            // above hash to 17 ^ h(A) ^ h(B).
            return this.Distinct().Aggregate(17, (current, item) => current ^ item.GetHashCode());
        }
    }
}

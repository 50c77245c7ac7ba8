/*
 * Ordered, serializable list of recovery point metadata entries, with a constructor that fills it
 * from any sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    [Serializable]
    [CollectionDataContract]
    public class RecoveryPointMetadataEntryCollection : Collection<RecoveryPointMetadataEntry>
    {
        public RecoveryPointMetadataEntryCollection()
        {
        }

        /// <summary>
        /// Adds each item in sequence order through Add, keeping duplicate Ids, since equality is
        /// not consulted. A null sequence throws NullReferenceException in the foreach.
        /// </summary>
        public RecoveryPointMetadataEntryCollection(IEnumerable<RecoveryPointMetadataEntry> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// A collection of DataContracts about Recovery Points.
    /// </summary>
    [CollectionDataContract(Name = "recoveryPointSummaries", Namespace = HttpApiVersions.v20100501)]
    public class RecoveryPointSummaryInfoCollection : Collection<RecoveryPointSummaryInfo>
    {
        /// <summary>
        /// Initializes an empty recovery point collection
        /// </summary>
        public RecoveryPointSummaryInfoCollection()
        {
        }

        /// <summary>
        /// Initializes recovery point collection with a batch
        /// </summary>
        /// <param name="list">batch of recovery points for initializing the collection</param>
        public RecoveryPointSummaryInfoCollection(IEnumerable<RecoveryPointSummaryInfo> list)
            : this()
        {
            // Copies the items in enumeration order and keeps duplicates and null entries. A null
            // list throws when it is enumerated.
            foreach (RecoveryPointSummaryInfo info in list)
            {
                Add(info);
            }
        }
    }
}

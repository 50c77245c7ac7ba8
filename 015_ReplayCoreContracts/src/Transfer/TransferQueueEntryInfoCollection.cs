using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Serializes as "entries" with each item written as an "entry" element.
    /// </summary>
    [CollectionDataContract(Name = "entries", ItemName = "entry", Namespace = CoreContracts.ManagementApiNamespace)]
    public class TransferQueueEntryInfoCollection : Collection<TransferQueueEntryInfo>
    {
        /// <summary>
        /// Creates a new instance of TransferQueueEntryInfoCollection.
        /// </summary>
        public TransferQueueEntryInfoCollection()
        {
        }

        /// <summary>
        /// Creates a new instance of TransferQueueEntryInfoCollection.
        /// </summary>
        /// <param name="source">The other list to copy from.</param>
        public TransferQueueEntryInfoCollection(IList<TransferQueueEntryInfo> source)
            : base(source)
        {
        }
    }
}

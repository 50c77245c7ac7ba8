/*
 * List of queue entry records. It serializes as an entries element with one entry element for each
 * item, in list order.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [CollectionDataContract(Name = "entries", ItemName = "entry", Namespace = XmlIds.SchemaNamespace)]
    public class OracleIntegrityCheckQueueEntryInfoCollection : Collection<OracleIntegrityCheckQueueEntryInfo>
    {
        public OracleIntegrityCheckQueueEntryInfoCollection()
        {
        }
    }
}

/*
 * Ordered list of data files to check. The contract writes one oracleDataFileToCheck element for
 * each item, in list order.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [CollectionDataContract(Name = "oracleDataFileToCheckCollection", ItemName = "oracleDataFileToCheck", Namespace = XmlIds.SchemaNamespace)]
    public class OracleDataFileToCheckCollection : Collection<OracleDataFileToCheck>
    {
        public OracleDataFileToCheckCollection()
        {
        }
    }
}

/*
 * Serializable list of OracleDatabase entries. ItemName is not set, so the serializer derives the
 * element name for each entry from the item type's data contract.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleDatabaseCollection", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleDatabaseCollection : Collection<OracleDatabase>
    {
        public OracleDatabaseCollection() { }

        /// <summary>
        /// Wraps the supplied list rather than copying it.
        /// </summary>
        public OracleDatabaseCollection(IList<OracleDatabase> list)
            : base(list) { }
    }
}

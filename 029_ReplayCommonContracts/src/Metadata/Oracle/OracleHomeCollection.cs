/*
 * Serializable list of OracleHome entries, each written as an oracleHome item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleHomeCollection", ItemName = "oracleHome", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleHomeCollection : Collection<OracleHome>
    {
        public OracleHomeCollection()
        {
        }

        /// <summary>
        /// Wraps the supplied list rather than copying it.
        /// </summary>
        public OracleHomeCollection(IList<OracleHome> list)
            : base(list)
        {
        }
    }
}

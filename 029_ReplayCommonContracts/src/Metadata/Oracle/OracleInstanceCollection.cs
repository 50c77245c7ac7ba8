/*
 * Serializable list of OracleInstance entries, each written as an oracleInstance item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleInstanceCollection", ItemName = "oracleInstance", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleInstanceCollection : Collection<OracleInstance>
    {
        public OracleInstanceCollection() { }

        /// <summary>
        /// Wraps the supplied list rather than copying it.
        /// </summary>
        public OracleInstanceCollection(IList<OracleInstance> list)
            : base(list) { }
    }
}

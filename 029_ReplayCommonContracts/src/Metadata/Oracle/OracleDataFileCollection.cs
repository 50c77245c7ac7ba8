/*
 * Serializable list of OracleDataFile entries, each written as an oracleDataFile item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleDataFileCollection", ItemName = "oracleDataFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleDataFileCollection : Collection<OracleDataFile>
    {
        public OracleDataFileCollection() { }

        /// <summary>
        /// Wraps the supplied list rather than copying it.
        /// </summary>
        public OracleDataFileCollection(IList<OracleDataFile> list)
            : base(list) { }
    }
}

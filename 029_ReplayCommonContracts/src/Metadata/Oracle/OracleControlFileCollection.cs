/*
 * Serializable list of OracleControlFile entries, each written as an oracleControlFile item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleControlFileCollection", ItemName = "oracleControlFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleControlFileCollection : Collection<OracleControlFile>
    {
        public OracleControlFileCollection()
        {
        }

        /// <summary>
        /// Wraps the given list rather than copying it, as Collection&lt;T&gt; does.
        /// </summary>
        public OracleControlFileCollection(IList<OracleControlFile> list)
            : base(list)
        {
        }
    }
}

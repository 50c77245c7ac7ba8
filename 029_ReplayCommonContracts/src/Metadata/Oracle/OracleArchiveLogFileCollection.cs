/*
 * Serializable list of OracleArchiveLogFile entries, each written as an oracleArchiveLogFile item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleArchiveLogFileCollection", ItemName = "oracleArchiveLogFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleArchiveLogFileCollection : Collection<OracleArchiveLogFile>
    {
        public OracleArchiveLogFileCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so a later change
        /// through either reference shows in both.
        /// </summary>
        public OracleArchiveLogFileCollection(IList<OracleArchiveLogFile> list)
            : base(list)
        {
        }
    }
}

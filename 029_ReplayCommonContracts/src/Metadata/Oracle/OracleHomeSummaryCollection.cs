/*
 * Serializable list of OracleHomeSummary entries, each written as an oracleHomeSummary item.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [CollectionDataContract(Name = "oracleHomeSummaryCollection", ItemName = "oracleHomeSummary", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleHomeSummaryCollection : Collection<OracleHomeSummary>
    {
    }
}

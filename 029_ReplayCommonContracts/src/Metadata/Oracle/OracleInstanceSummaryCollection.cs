using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Data contarct class representing a list of <see cref="OracleInstanceSummary"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "oracleInstancesSummary", ItemName = "oracleInstanceSummary",
         Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleInstanceSummaryCollection : Collection<OracleInstanceSummary>
    {
    }
}

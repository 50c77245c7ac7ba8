/*
 * Data-contract collection of remote core summary entries, serialized under the namespace given in
 * its attribute.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;


namespace Replay.Core.Contracts.Replication
{
    [CollectionDataContract(Name = "remoteCoreSummaryInfoColl", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteCoreSummaryInfoCollection : Collection<RemoteCoreSummaryInfo>
    {
    }
}

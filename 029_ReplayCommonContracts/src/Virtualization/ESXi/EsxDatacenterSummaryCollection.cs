/*
 * Collection contract for datacenters, written as 'datacenter' items inside 'datacenters'.
 * EsxServerSummary.Datacenters holds one.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [CollectionDataContract(Name = "datacenters", ItemName = "datacenter", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxDatacenterSummaryCollection : Collection<EsxDatacenterSummary>
    {
    }
}

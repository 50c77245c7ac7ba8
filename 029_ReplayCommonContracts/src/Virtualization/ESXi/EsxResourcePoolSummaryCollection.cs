/*
 * Collection contract for resource pools, written as 'resourcePool' items inside 'resourcePools'.
 * EsxServerSummary enumerates it when it gathers virtual machines.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [CollectionDataContract(Name = "resourcePools", ItemName = "resourcePool", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxResourcePoolSummaryCollection : Collection<EsxResourcePoolSummary>
    {
    }
}

/*
 * Collection contract for host summaries, written as 'hostSystem' items inside 'hostSystems'.
 * EsxComputeResourceSummary.EsxHostSystems uses it.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [CollectionDataContract(Name = "hostSystems", ItemName = "hostSystem", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxHostSystemSummaryCollection : Collection<EsxHostSystemSummary>
    {
    }
}

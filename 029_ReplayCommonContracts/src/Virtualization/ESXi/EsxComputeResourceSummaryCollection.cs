/*
 * Collection contract for compute resources: each item is written as a 'computeresource' element
 * inside a 'computeresources' element.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [CollectionDataContract(Name = "computeresources", ItemName = "computeresource", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxComputeResourceSummaryCollection : Collection<EsxComputeResourceSummary>
    {
    }
}

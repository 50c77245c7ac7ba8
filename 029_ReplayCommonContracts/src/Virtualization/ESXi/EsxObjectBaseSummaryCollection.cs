/*
 * Collection contract of base summaries, written as 'esxObject' items inside 'esxObjects'. It
 * holds SupportedVirtualMachineVersions in EsxComputeResourceSummary.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [CollectionDataContract(Name = "esxObjects", ItemName = "esxObject", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxObjectBaseSummaryCollection : Collection<EsxObjectBaseSummary>
    {
    }
}

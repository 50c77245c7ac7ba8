/*
 * Collection contract for virtual machine summaries, written as 'virtMachineItem' items. Resource
 * pools, virtual apps and EsxServerSummary's lists use it.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [CollectionDataContract(Name = "virtualMachineSummaryColl", ItemName = "virtMachineItem", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxVirtualMachineSummaryCollection : Collection<EsxVirtualMachineSummary>
    {
    }
}

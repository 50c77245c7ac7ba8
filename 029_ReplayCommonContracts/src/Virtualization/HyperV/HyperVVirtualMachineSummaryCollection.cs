/*
 * Ordered list of VM summaries, with its own contract names for the list element and for each
 * item.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    [CollectionDataContract(Name = "hypeVvirtualMachineSummaryColl", ItemName = "virtMachineItem", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVVirtualMachineSummaryCollection : Collection<HyperVVirtualMachineSummary>
    {

    }
}

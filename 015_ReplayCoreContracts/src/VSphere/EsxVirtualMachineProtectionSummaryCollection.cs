using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.VSphereApi;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a collection of virtual machine protection summaries.
    /// </summary>
    [CollectionDataContract(Name = "mergeEsxServerAgentDetailsCollection", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxVirtualMachineProtectionSummaryCollection : Collection<EsxVirtualMachineProtectionSummary>
    {
    }
}

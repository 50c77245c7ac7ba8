using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a collection of virtual machine agent settings.
    /// </summary>
    [CollectionDataContract(Name = "esxVirtualMachineAgentSettingsCollection", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxVirtualMachineAgentSettingsCollection : Collection<EsxVirtualMachineAgentSettings>
    {
    }
}

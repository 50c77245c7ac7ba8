using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// The request to get, create or attach to the virtual machine of a Hyper-V agent.
    /// </summary>
    [DataContract(Name = "hyperVVirtualMachineRequest", Namespace = MasterProtocol.Namespace)]
    public class HyperVVirtualMachineRequest
    {
    }
}

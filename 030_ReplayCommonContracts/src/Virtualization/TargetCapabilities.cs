using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// The base of the capabilities that a virtualization target reports.
    /// </summary>
    [DataContract(Name = "targetCapabilities", Namespace = MasterProtocol.Namespace)]
    public abstract class TargetCapabilities
    {
    }
}

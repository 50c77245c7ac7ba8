/*
 * Machine information for a related server, extended with the name of its Hyper-V host.
 */
namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    using System.Runtime.Serialization;
    using Replay.Core.Contracts.HyperV;
    using Replay.Core.Contracts.PushInstall;

    [DataContract(Name = "relatedServerMachineInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RelatedServerMachineInfo : MachineInfo
    {
        [DataMember(Name = "hyperVHostName")]
        public string HyperVHostName { get; set; }
    }
}

using System.Runtime.Serialization;

namespace Replay.Common.Contracts.AD
{
    [DataContract(Name = "machine", Namespace = Constants.ManagementRoot)]
    public class MachineInfo
    {
        /// <summary>
        /// This is serialized as "host", so the wire name differs from the property name.
        /// </summary>
        [DataMember(Name = "host")]
        public string HostName { get; set; }

        [DataMember(Name = "address")]
        public string Address { get; set; }

        /// <summary>
        /// Determines if given machine is a cluster virtual server (only has a registered computer object in AD)
        /// </summary>
        [DataMember(Name = "isClusterVirtualServer")]
        public bool IsClusterVirtualServer { get; set; }
    }
}

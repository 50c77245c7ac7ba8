/*
 * Data contract pairing an operating system family with a processor architecture, serialized as
 * osVersion then osArchitecture.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.System
{
    [DataContract(Name = "agentOperatingSystem", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentOperatingSystem
    {
        [DataMember (Name = "osVersion", Order = 1)]
        public OperatingSystemFamily OSVersion { get; set; }

        [DataMember (Name = "osArchitecture", Order = 2)]
        public ProcessorArchitecture OSArchitecture { get; set; }
    }
}

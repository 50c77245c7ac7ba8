/*
 * A data contract that describes one server by agent id, host name, agent type, machine flags and
 * status, with an optional error.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [DataContract(Name = "serverInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ServerInfo
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; }
        [DataMember(Name = "machineFlags")]
        public MachineFlags MachineFlags { get; set; }
        [DataMember(Name = "status")]
        public AgentStatus Status { get; set; }
        /// <summary>
        /// EmitDefaultValue set to false leaves this member out of the payload when it is null. Its
        /// wire name is "Error" exactly as written.
        /// </summary>
        [DataMember(Name = "Error", EmitDefaultValue = false)]
        public WCFClientBase.ServerError Error { get; set; }
    }
}

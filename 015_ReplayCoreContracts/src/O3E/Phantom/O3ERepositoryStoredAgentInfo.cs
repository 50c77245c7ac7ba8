/*
 * Data contract for one agent whose data a repository holds: its identity, display name, host
 * address, agent type, and the recovery point and protected data figures. The Order values 1 to 6
 * fix the order of the serialized elements.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRepositoryStoredAgentInfo", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryStoredAgentInfo
    {
        /// Id of the client on whos behalf this repository has been created
        [DataMember(Name = "id", Order = 1)]
        public Guid Id { get; set; }

        [DataMember(Name = "displayName", Order = 2)]
        public String DisplayName { get; set; }

        [DataMember(Name = "hostUri", Order = 3)]
        public Uri HostUri { get; set; }

        /// <summary>
        /// Each value must exist in the AgentType enum on both ends, because the data contract
        /// serializer fails on an unknown enum value.
        /// </summary>
        [DataMember(Name = "type", Order = 4)]
        public AgentType AgentType { get; set; }

        [DataMember(Name = "recoveryPoints", Order = 5)]
        public UInt64 RecoveryPoints { get; set; }

        [DataMember(Name = "protectedData", Order = 6)]
        public UInt64 ProtectedData { get; set; }
    }
}

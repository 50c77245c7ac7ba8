/*
 * Data contract that reports one agent's export state: identity, target description, standby
 * presence, status and progress, export type, agent type, cluster flag and pause flag.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Export
{
    [DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "agentExportStatusInfo")]
    public class AgentExportStatusInfo
    {
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "exportTargetDescription")]
        public string ExportTargetDescription { get; set; }

        [DataMember(Name = "hasVirtualStandby")]
        public bool HasVirtualStandby { get; set; }

        [DataMember(Name = "virtualStandbyStatus")]
        public VirtualStandbyStatus VirtualStandbyStatus { get; set; }

        /// <summary>
        /// Unsigned, so it is never negative; no upper bound is enforced here.
        /// </summary>
        [DataMember(Name = "virtualStandbyProgress")]
        public uint VirtualStandbyProgress { get; set; }

        [DataMember(Name = "displayExportType")]
        public string DisplayExportType { get; set; }

        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; }

        [DataMember(Name = "isCluster")]
        public bool IsCluster { get; set; }

        /// <summary>
        /// Serialized as "isPaused" even though the property is named IsExportPaused.
        /// </summary>
        [DataMember(Name = "isPaused")]
        public bool IsExportPaused { get; set; }
    }
}

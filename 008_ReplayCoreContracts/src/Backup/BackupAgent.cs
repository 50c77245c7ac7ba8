/*
 * Data contract describing one agent held in a backup, plus a named collection of such agents. The
 * KnownType attribute lets the data contract serializer read a ReplicatedBackupAgent wherever a
 * BackupAgent is declared, including as an item of BackupAgentCollection.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    [DataContract(Name = "backupAgent", Namespace = GlobalConstants.Namespace)]
    [KnownType(typeof(ReplicatedBackupAgent))]
    public class BackupAgent
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "totalWork")]
        public ulong TotalWork { get; set; }

        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; } 
        
        [DataMember(Name = "parentClusterId")]
        public string ParentClusterId { get; set; }

        [DataMember(Name = "parentAgentId")]
        public string ParentAgentId { get; set; }
    }

    /// <summary>
    /// Serializes as an "agents" element whose items are named "agent", so renaming these changes
    /// the wire format.
    /// </summary>
    [CollectionDataContract(Name = "agents", ItemName = "agent", Namespace = GlobalConstants.Namespace)]
    public class BackupAgentCollection : System.Collections.ObjectModel.Collection<BackupAgent> { }
}

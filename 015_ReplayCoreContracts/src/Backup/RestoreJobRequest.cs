/*
 * Background job request for restoring a backup from a location. It carries core–agent and
 * agent–repository mappings, the backup, manifest and segment identifiers, and flags that control
 * error handling and repository assignment.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Replication;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [DataContract(Name = "restoreRequest", Namespace = ReplayConstants.DataContractNamespace)]
    public class RestoreJobRequest : BackgroundJobRequest
    {
        public RestoreJobRequest()
        {
            // Both collections start empty so that code building a request can add entries without
            // null checks. The data contract serializer does not run constructors, so deserialized
            // values come from the payload.
            CoreAgentsRelationships = new CoreAgentsRelationshipCollection();
            AgentsRepositoriesForRestore = new AgentRepositoryRelationshipCollection();
            // Repository assignment is automatic unless a caller turns it off.
            AutoAssignRepositories = true;
        }

        [DataMember(Name = "coreAgentsRelationships")]
        public CoreAgentsRelationshipCollection CoreAgentsRelationships { get; set; }

        [DataMember(Name = "backupId")]
        public Guid BackupId { get; set; }

        [DataMember(Name = "location")]
        public BackupLocation Location { get; set; }

        /// <summary>
        /// Still serialized as "defaultRepository" so that payloads containing it keep binding. The
        /// attribute points callers to AgentsRepositoriesForRestore instead.
        /// </summary>
        [DataMember(Name = "defaultRepository")]
        [Obsolete("use AgentsRepositoriesForRestore")]
        public Guid DefaultRepositoryId { get; set; }

        [DataMember(Name = "slaveCoreId")]
        public Guid SlaveCoreId { get; set; }

        [DataMember(Name = "previousSegmentIndex")]
        public int PreviousSegmentIndex { get; set; }

        [DataMember(Name = "manifestId")]
        public Guid ManifestId { get; set; }

        [DataMember(Name = "isSeedDrive")]
        public bool IsSeedDrive { get; set; }

        [DataMember(Name = "ignoreArchiveErrors")]
        public bool IgnoreArchiveErrors { get; set; }
    
        [DataMember(Name = "enableSafeDataStoring")]
        public bool EnableSafeDataStoring { get; set; }

        [DataMember(Name = "agentsRepositoriesForRestore")]
        public AgentRepositoryRelationshipCollection AgentsRepositoriesForRestore { get; set; }

        [DataMember(Name = "autoAssignRepositories")]
        public bool AutoAssignRepositories { get; set; }

        public override bool InvolvesAgentId(Guid agentId)
        {
            // Membership test against the AgentIds collection declared on the base request.
            return AgentIds.Contains(agentId);
        }
    }
}

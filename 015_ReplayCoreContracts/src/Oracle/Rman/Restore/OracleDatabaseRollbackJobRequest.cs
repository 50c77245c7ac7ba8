/*
 * Child job request to roll back an Oracle database through a given agent. It carries the backups
 * path, the chain of backup tags, instance credentials, archive log information, the SBT library
 * path and recovery parameters.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman.Restore
{
    [DataContract(Name = "oracleDatabaseRollbackJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class OracleDatabaseRollbackJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "backupsPath")]
        public string BackupsPath { get; set; }

        /// <summary>
        /// The tags are a StringCollection, so they are serialized in the order they were added.
        /// </summary>
        [DataMember(Name = "backupTagsChain")]
        public StringCollection BackupTagsChain { get; set; }

        [DataMember(Name = "instanceCredentials")]
        public InstanceCredentials InstanceCredentials { get; set; }

        [DataMember(Name = "archiveLogsInfo")]
        public ArchiveLogsInfo ArchiveLogsInfo { get; set; }

        /// <summary>
        /// The property is SbtLibraryPath, but its data member name is oraSbtLibraryPath. Renaming
        /// the property keeps the wire name, while changing Name breaks existing payloads.
        /// </summary>
        [DataMember(Name = "oraSbtLibraryPath")]
        public string SbtLibraryPath { get; set; }

        [DataMember(Name = "recoveryParameters")]
        public RecoverOracleDatabaseParameters RecoveryParameters { get; set; }
    }
}

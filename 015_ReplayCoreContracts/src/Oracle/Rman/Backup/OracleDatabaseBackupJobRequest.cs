/*
 * Background job request for an RMAN backup of an Oracle database. It bundles the RMAN arguments
 * with the target repository, the encryption key id, the instance SID, a timestamp, the agent's
 * name and metadata, and a flag for deleting obsolete backups.
 */
using System;

using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    [DataContract(Name = "oracleDatabaseBackupJobRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class OracleDatabaseBackupJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "rmanArguments")]
        public RmanBackupArguments RmanArguments { get; set; }

        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "encryptionKeyId")]
        public String EncryptionKeyId { get; set; }

        /// <summary>
        /// The element name is capitalized as InstanceSid, unlike the camel-case names around it,
        /// and senders must match it exactly.
        /// </summary>
        [DataMember(Name = "InstanceSid")]
        public string InstanceSid { get; set; }

        /// <summary>
        /// The name says UTC, but nothing here converts the value, so callers must supply it in
        /// UTC.
        /// </summary>
        [DataMember(Name = "utcTimestamp")]
        public DateTime UtcTimestamp { get; set; }

        [DataMember(Name = "agentDisplayName")]
        public String AgentDisplayName { get; set; }

        [DataMember(Name = "agentMetadata")]
        public AgentMetadata AgentMetadata { get; set; }

        [DataMember(Name = "deleteObsolete")]
        public bool DeleteObsolete { get; set; }
    }
}

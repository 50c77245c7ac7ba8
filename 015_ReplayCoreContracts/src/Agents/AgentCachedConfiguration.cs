/*
 * Holds a cached copy of one agent's display name, repository, recovery point count and size, last
 * snapshot time and nightly job settings. It can be serialized both by the data contract
 * serializer, using the names in each DataMember attribute, and by binary serialization through
 * the Serializable attribute.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Agents
{
    [Serializable]
    [DataContract(Name = "agentCachedConfiguration", Namespace = ManagementApi.Namespace)]
    public class AgentCachedConfiguration
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }
        [DataMember(Name = "recoveryPointsOnly")]
        public bool RecoveryPointsOnly { get; set; }

        [DataMember(Name = "recoveryPointCount")]
        public uint RecoveryPointCount { get; set; }

        [DataMember(Name = "protectedDataBytes")]
        public ulong ProtectedDataBytes { get; set; }

        [DataMember(Name = "lastSnapshotTimestamp")]
        public DateTime LastSnapshotTimestamp { get; set; }

        /// <summary>
        /// Serialized data is matched by the name in this attribute, not by the property name, so
        /// the two differ and the attribute value must stay as written to read existing data.
        /// </summary>
        [DataMember(Name = "agentNigtlyJobSettings")]
        public NightlyJobSettingsStateCollection AgentNightlyJobSettings { get; set; }
    }
}

/*
 * One repository's dashboard entry: identity, status, maintenance state, space, ratios, counts,
 * and frozen and NAS flags. Every member is written under an explicit name.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Repositories;

    [DataContract(Name = "repositoryDashboardInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class RepositoryDashboardInfo
    {
        [DataMember(Name = "id")]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember(Name = "name")]
        public string Name
        {
            get;
            set;
        }

        [DataMember(Name = "status")]
        public RepositoryStatus Status
        {
            get;
            set;
        }

        [DataMember(Name = "repositoryMaintenanceState")]
        public RepositoryMaintenanceState RepositoryMaintenanceState
        {
            get;
            set;
        }

        /// <summary>
        /// BytesUsed and BytesFree are non-nullable, so they are always written and read 0 when
        /// never set.
        /// </summary>
        [DataMember(Name = "bytesUsed")]
        public ulong BytesUsed
        {
            get;
            set;
        }

        [DataMember(Name = "bytesFree")]
        public ulong BytesFree
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike DeduplicationRatio, so a missing compression ratio is null while an
        /// unset deduplication ratio reads 0.0.
        /// </summary>
        [DataMember(Name = "compressionRatio")]
        public double? CompressionRatio
        {
            get;
            set;
        }

        /// <summary>
        /// These three are nullable and can be left null, so an agent count of zero and an unknown
        /// count are different values.
        /// </summary>
        [DataMember(Name = "protectedDataBytes")]
        public ulong? ProtectedDataBytes
        {
            get;
            set;
        }

        [DataMember(Name = "agentCount")]
        public ulong? AgentCount
        {
            get;
            set;
        }

        [DataMember(Name = "recoveryPointCount")]
        public ulong? RecoveryPointCount
        {
            get;
            set;
        }

        [DataMember(Name = "deduplicationRatio")]
        public double DeduplicationRatio
        {
            get;
            set;
        }

        /// <summary>
        /// Both flags read false when never set.
        /// </summary>
        [DataMember(Name = "isRepositoryFrozen")]
        public bool IsRepositoryFrozen
        {
            get;
            set;
        }

        [DataMember(Name = "isNas")]
        public bool IsNas
        {
            get;
            set;
        }
    }
}

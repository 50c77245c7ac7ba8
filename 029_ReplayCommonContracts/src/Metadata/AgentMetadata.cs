/*
 * Describes one protected agent as a serializable data contract. Thirteen ordered members carry
 * cluster, Exchange, SQL, Oracle, BCD, ESX and Hyper-V details. Read-only properties derive
 * installed-application and cluster flags from those members, and none of them is serialized.
 * Equality is layered: GetHashCode mixes the base hash with some of the members, == rejects when
 * the hashes differ and otherwise defers to the CommonMetadata ==, and both != and Equals go
 * through ==.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Cluster.FailoverCluster;
using Replay.Common.Contracts.CollectionAlgorithms;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Metadata.Sql;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.WmiApi.Environment.BcdStorageMetadata;

using WCFClientBase;

namespace Replay.Common.Contracts.Metadata
{
    /// <summary>
    /// KnownType lets the DataContractSerializer accept these four subclasses wherever an
    /// AgentMetadata is declared, so a derived instance keeps its extra members over a round trip.
    /// </summary>
    [KnownType(typeof(AgentMetadataLinux))]
    [KnownType(typeof(AgentMetadataEsxVirtualMachine))]
    [KnownType(typeof(AgentMetadataHyperVVirtualMachine))]
    [KnownType(typeof(AgentMetadataVirtualMachine))]
    [DataContract(Name = "agentMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentMetadata : CommonMetadata, ICloudMetadata
    {
        [DataMember(Name = "clusterMetadata", Order = 1)]
        public ClusterSummaryMetadata ClusterMetadata { get; set; }

        [DataMember(Name = "exchangeMetadata", Order = 2)]
        public ExchangeMetadata ExchangeMetadata { get; set; }

        /// <summary>
        /// With EmitDefaultValue = false the element is dropped when SqlMetadata is null. A reader
        /// then leaves it null, which IsSqlServerInstalled reports as false.
        /// </summary>
        [DataMember(Name = "sqlMetadata", EmitDefaultValue = false, Order = 3)]
        public SqlMetadata SqlMetadata { get; set; }

        /// <summary>
        /// The wire name starts with a capital letter and must be matched exactly; a false value is
        /// left out and reads back as false.
        /// </summary>
        [DataMember(Name = "IsRecoveryConsoleInstance", EmitDefaultValue = false, Order = 4)]
        public bool IsRecoveryConsoleInstance { get; set; }

        [DataMember(Name = "isLegacy", EmitDefaultValue = false, Order = 5)]
        public bool IsLegacy { get; set; }

        [DataMember(Name = "agentFeatures", Order = 6)]
        public AgentFeatures AgentFeatures { get; set; }

        [DataMember(Name = "bcdMetadata", Order = 7)]
        public BcdMetadata BcdMetadata { get; set; }

        [DataMember(Name = "esxServerMetadata", Order = 8)]
        public EsxServerSummary EsxServerMetadata { get; set; }

        [DataMember(Name = "o3EClientVersion", Order = 9)]
        public Version O3EClientVersion { get; set; }

        [DataMember(Name = "metadataId", Order = 10)]
        public Guid MetadataId { get; set; }

        [DataMember(Name = "hyperVInstalled", Order = 11)]
        public bool HyperVInstalled { get; set; }

        [DataMember(Name = "hypervMetadata", Order = 12)]
        public HyperVServerSummary HyperVServerMetadata { get; set; }

        [DataMember(Name = "oracleMetadata", EmitDefaultValue = false, Order = 13)]
        public OracleMetadata OracleMetadata { get; set; }

        public bool IsSqlServerInstalled
        {
            get
            {
                // Checks for null first, so an agent with no SQL metadata reports false instead of
                // throwing; the Oracle and Exchange flags below do the same.
                return SqlMetadata != null && SqlMetadata.IsSqlServerInstalled;
            }
        }

        public bool IsOracleServerInstalled
        {
            get
            {
                return OracleMetadata != null && OracleMetadata.IsOracleServerInstalled;
            }
        }

        public bool IsExchangeInstalled
        {
            get
            {
                return ExchangeMetadata != null && ExchangeMetadata.IsExchangeInstalled;
            }
        }

        /// <summary>
        /// Any non-null ClusterMetadata counts as a cluster, even when its IsClusterNode is false;
        /// IsClusterNode below narrows this.
        /// </summary>
        public bool IsCluster
        {
            get
            {
                return ClusterMetadata != null;
            }
        }

        public bool IsClusterNode
        {
            get
            {
                return ClusterMetadata != null && ClusterMetadata.IsClusterNode;
            }
        }

        public ClusterTypes ClusterType
        {
            get
            {
                // Passes the whole instance to ClusterTypeHelper, so the type is computed on every
                // read and is never stored or serialized.
                return ClusterTypeHelper.GetClusterType(this);
            }
        }

        public MetadataId CloudMetadataId
        {
            get
            {
                // Guid format "N" gives 32 hex digits with no hyphens or braces. ContainerId is
                // taken from the inherited AgentId.
                return new MetadataId
                {
                    ContainerId = AgentId,
                    EntryId = MetadataId.ToString("N")
                };
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Guid.ToString", Justification = "This is not an error already checked away")]
        public static bool operator ==(AgentMetadata agentMetadataLeft, AgentMetadata agentMetadataRight)
        {
            // Uses ReferenceEquals because calling == on these operands would call this operator
            // again.
            if (ReferenceEquals(agentMetadataLeft, null) && ReferenceEquals(agentMetadataRight, null))
                return true;

            // Exactly one null operand gives false. Past this point both operands are non-null,
            // and a hash mismatch rejects early before the base comparison decides.
            if (ReferenceEquals(agentMetadataLeft, null) || ReferenceEquals(agentMetadataRight, null))
                return false;

            // Ok, both operands are not null! Compare by hash code
            if (agentMetadataLeft.GetHashCode() != agentMetadataRight.GetHashCode())
                return false;

            // If we are there - equal! To be triple sure we will call base!
            return (CommonMetadata)agentMetadataLeft == (CommonMetadata)agentMetadataRight;
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators never disagree.
        /// </summary>
        public static bool operator !=(AgentMetadata agentMetadataLeft, AgentMetadata agentMetadataRight)
        {
            return !(agentMetadataLeft == agentMetadataRight);
        }

        public override bool Equals(object obj)
        {
            // obj as AgentMetadata is null for a null argument or any other type, and because this
            // is non-null, == then returns false.
            return this == obj as AgentMetadata;
        }

        public override int GetHashCode()
        {
            // Only the base hash, IsRecoveryConsoleInstance and the non-null SQL, Oracle,
            // Exchange, cluster and ESX members are mixed in. IsLegacy, AgentFeatures,
            // BcdMetadata, O3EClientVersion, MetadataId, HyperVInstalled and HyperVServerMetadata
            // leave this hash unchanged, so they play no part in the early rejection in ==.
            int hash = base.GetHashCode()
                ^ IsRecoveryConsoleInstance.GetHashCode();

            // Null members are skipped rather than hashed, which keeps this method from throwing;
            // XOR makes the result independent of the order in which members are combined.
            if (SqlMetadata != null)
                hash ^= SqlMetadata.GetHashCode();

            if (OracleMetadata != null)
                hash ^= OracleMetadata.GetHashCode();

            if (ExchangeMetadata != null)
                hash ^= ExchangeMetadata.GetHashCode();

            if (IsCluster)
                hash ^= ClusterMetadata.GetHashCode();

            if (EsxServerMetadata != null)
                hash ^= EsxServerMetadata.GetHashCode();

            return hash;
        }
    }
}

/*
 * Summarizes one agent for the Core web API: the common machine summary plus optional cluster,
 * Exchange, SQL, ESXi, Hyper-V and Oracle sections, any of which may be null. The convenience
 * properties at the end read those sections null-safely and are not serialized themselves.
 */
using Replay.Common.Contracts.Cluster.FailoverCluster;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Metadata.Sql;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.HyperV;

using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    /// <summary>
    /// The KnownType entries let the serializer accept the Linux, ESX and Hyper-V subclasses
    /// wherever this base type is declared, such as in the summary collection.
    /// </summary>
    [DataContract(
            Name = "agentSummaryMetadata",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    [KnownType(typeof(AgentSummaryMetadataLinux))]
    [KnownType(typeof(AgentSummaryMetadataEsxVirtualMachine))]
    [KnownType(typeof(AgentSummaryMetadataHyperVVirtualMachine))]
    public class AgentSummaryMetadata : CommonSummaryMetadata
    {
        [DataMember(Name = "clusterMetadata", Order = 1)]
        public ClusterSummaryMetadata ClusterMetadata { get; set; }

        /// <summary>
        ///  Exchange metadata
        /// </summary>
        [DataMember(Name = "exchangeMetadata", Order = 2)]
        public ExchangeMetadata ExchangeMetadata { get; set; }

        /// <summary>
        ///     SQL metadata for summary
        /// </summary>
        [DataMember(Name = "sqlSummaryMetadata", Order = 3)]
        public SqlSummaryMetadata SqlSummaryMetadata { get; set; }

        /// <summary>
        ///     ESXi server metadata for summary
        /// </summary>
        [DataMember(Name = "esxServerMetadata", Order = 4)]
        public EsxServerSummary EsxServerMetadata { get; set; }

        /// <summary>
        ///     Hyper-V server metadata for summary
        /// </summary>
        [DataMember(Name = "hypervServerMetadata", Order = 5)]
        public HyperVServerSummary HyperVServerMetadata { get; set; }

        /// <summary>
        /// Oracle metadata for summary
        /// </summary>
        [DataMember(Name = "oracleSummaryMetadata", Order = 6)]
        public OracleSummaryMetadata OracleSummaryMetadata { get; set; }

        /// <summary>
        /// Computed on every read by passing the whole summary to the cluster helper. Not
        /// serialized.
        /// </summary>
        public ClusterTypes ClusterType => ClusterTypeHelper.GetClusterType(this);

        /// <summary>
        /// False when the Exchange section is missing, otherwise whatever that section reports. The
        /// SQL and Oracle flags below follow the same rule.
        /// </summary>
        public bool IsExchangeInstalled => ExchangeMetadata != null && ExchangeMetadata.IsExchangeInstalled;

        public bool IsSqlServerInstalled => SqlSummaryMetadata != null && SqlSummaryMetadata.IsSqlServerInstalled;

        public bool IsOracleServerInstalled => OracleSummaryMetadata != null && OracleSummaryMetadata.IsOracleServerInstalled;
    }
}

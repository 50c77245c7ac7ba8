/*
 * Declares the agent-client contracts. IAgentClient groups the address, two request flags and one
 * typed sub-client per management area. IAgentClientFactory builds a client from an address, and
 * IAgentMetadataManagementAgentClient lists the metadata operations of one of those sub-clients.
 * Its operations come in pairs: a blocking call, and a Start-prefixed call that returns a Task of
 * the same result type. Several also have Cached variants that take a known ETag string and return
 * a CachedResponse wrapper instead of the bare value.
 */
using System;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;
using WCFClientBase;
using Replay.Common.Contracts.CollectionDataContracts;
using System.Threading.Tasks;
using Replay.Common.Contracts.Metadata.Storage.Deduplication;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Implementers must also satisfy IClientAuthentication. The sub-client properties are
    /// get-only, so callers cannot swap a sub-client; AgentClient builds each one once, on first
    /// read.
    /// </summary>
    public interface IAgentClient : IClientAuthentication
    {
        Uri Uri { get; }
        /// <summary>
        /// In AgentClient both flags are read when each sub-client is first created. To take effect
        /// for a sub-client, they must be set before that sub-client's property is first read.
        /// </summary>
        bool DoInMemoryCalls { get; set; }
        bool IncludeTimestampIntoRequest { get; set; }

        ISqlManagementAgentClient SqlManagement { get; }
        IShadowCopyManagementAgentClient ShadowCopyManagement { get; }
        ITransferManagementAgentClient TransferManagement { get; }
        ICloudTransferManagementAgentClient CloudTransferManagement { get; }
        ITransferManagementDirectToTargetAgentClient TransferManagementDirectToTarget { get; }
        ITransferManagementSelfBackupAgentClient TransferManagementSelfBackup { get; }
        IAgentSettingsManagementAgentClient AgentSettingsManagement { get; }
        IAgentServiceHostManagementAgentClient AgentServiceHostManagement { get; }
        IAgentMetadataManagementAgentClient AgentMetadataManagement { get; }
        IRrcRollbackManagementAgentClient RrcRollbackManagement { get; }
        IRollbackManagementAgentClient RollbackManagement { get; }
        IPowerShellManagementAgentClient PowerShellManagement { get; }
        IAgentPairManagementAgentClient AgentPairManagement { get; }
        IOracleManagementAgentClient OracleManagement { get; }
        IHyperVManagementAgentClient HyperVManagement { get; }
        IHyperVTransferManagementAgentClient HyperVTransferManagement { get; }
        IHyperVCloudTransferManagementAgentClient HyperVCloudTransferManagement { get; }
        IHyperVTransferManagementDirectToTargetAgentClient HyperVTransferManagementDirectToTarget { get; }
        IHyperVAgentSettingsManagementAgentClient HyperVAgentSettingsManagement { get; }
        IHyperVRollbackManagementAgentClient HyperVRollbackManagement { get; }
        IHyperVPairManagementAgentClient HyperVPairManagement { get; }
        IHyperVProtectionManagementAgentClient HyperVProtectionManagement { get; }
        IHyperVMachineMetadataManagementAgentClient HyperVMachineMetadataManagement { get; }
        IHyperVServerMetadataManagementAgentClient HyperVServerMetadataManagement { get; }
        IExchangeManagementAgentClient ExchangeManagement { get; }
        IExchangeServerManagementAgentClient ExchangeServerManagement { get; }
        IDriverChangeLogsManagementAgentClient DriverChangeLogsManagement { get; }
        IApplicationIdManagementAgentClient ApplicationIdManagement { get; }
        INetworkScannerManagementAgentClient NetworkScannerManagement { get; }
        IVddkApiManagementAgentClient VddkApiManagement { get; }
        IVirtualDiskManagementAgentClient VirtualDiskManagement { get; }
        IHyperVAgentManagementAgentClient HyperVAgentManagement { get; }
        IOperatingSystemManagementAgentClient OperatingSystemManagement { get; }
        IDiagnosticsManagementAgentClient DiagnosticsManagement { get; }
        IServiceHostManagementAgentClient ServiceHostManagement { get; }
        IWhiteLabelingManagementAgentClient WhiteLabelingManagement { get; }
    }

    public interface IAgentClientFactory
    {
        /// <summary>
        /// AgentClientFactory satisfies this by constructing a new AgentClient on each call.
        /// </summary>
        IAgentClient Create(Uri uri);
    }

    /// <summary>
    /// Each operation appears twice with identical parameters, once blocking and once
    /// Task-returning. An operation added here must be given both forms in every implementation,
    /// since all interface members are required.
    /// </summary>
    public interface IAgentMetadataManagementAgentClient
    {
        void ResetConnection();

        /// <summary>
        /// GetCurrent and GetCurrentCluster return AgentMetadata, while the Summary variants below
        /// return the distinct AgentSummaryMetadata type.
        /// </summary>
        AgentMetadata GetCurrent(MetadataCredentials metadataCredentials);
        Task<AgentMetadata> StartGetCurrent(MetadataCredentials metadataCredentials);

        AgentMetadata GetCurrentCluster(MetadataCredentials metadataCredentials);
        Task<AgentMetadata> StartGetCurrentCluster(MetadataCredentials metadataCredentials);

        AgentSummaryMetadata GetCurrentClusterSummary(MetadataCredentials metadataCredentials);
        Task<AgentSummaryMetadata> StartGetCurrentClusterSummary(MetadataCredentials metadataCredentials);

        AgentSummaryMetadata GetCurrentSummary(MetadataCredentials metadataCredentials);
        Task<AgentSummaryMetadata> StartGetCurrentSummary(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Returns AgentMetadata rather than a bool, unlike VerifyOracleInstanceCredentials further
        /// down.
        /// </summary>
        AgentMetadata VerifyCredentials(MetadataCredentials metadataCredentials);
        Task<AgentMetadata> StartVerifyCredentials(MetadataCredentials metadataCredentials);

        DeduplicationJobInfoCollection GetCurrentDeduplicationJobs();
        Task<DeduplicationJobInfoCollection> StartGetCurrentDeduplicationJobs();

        /// <summary>
        /// Takes the ETag string the caller already holds and returns the result inside
        /// CachedResponse. The same pattern repeats for agent features, disk partitions and TNS
        /// names.
        /// </summary>
        CachedResponse<DeduplicationJobInfoCollection> CachedGetCurrentDeduplicationJobs(string knownETag);
        Task<CachedResponse<DeduplicationJobInfoCollection>> StartCachedGetCurrentDeduplicationJobs(string knownETag);

        AgentFeatures GetAgentFeatures();
        Task<AgentFeatures> StartGetAgentFeatures();

        CachedResponse<AgentFeatures> CachedGetAgentFeatures(string knownETag);
        Task<CachedResponse<AgentFeatures>> StartCachedGetAgentFeatures(string knownETag);

        Win32DiskPartitionCollection GetWin32DiskPartitions();
        Task<Win32DiskPartitionCollection> StartGetWin32DiskPartitions();

        CachedResponse<Win32DiskPartitionCollection> CachedGetWin32DiskPartitions(string knownETag);
        Task<CachedResponse<Win32DiskPartitionCollection>> StartCachedGetWin32DiskPartitions(string knownETag);

        /// <summary>
        /// Takes the Oracle home name as its parameter; in the cached variant it comes before the
        /// ETag.
        /// </summary>
        StringCollection GetOracleTnsNames(string oracleHomeName);
        Task<StringCollection> StartGetOracleTnsNames(string oracleHomeName);

        CachedResponse<StringCollection> CachedGetOracleTnsNames(string oracleHomeName, string knownETag);
        Task<CachedResponse<StringCollection>> StartCachedGetOracleTnsNames(string oracleHomeName, string knownETag);

        /// <summary>
        /// Returns a plain bool and takes InstanceCredentials instead of MetadataCredentials.
        /// </summary>
        bool VerifyOracleInstanceCredentials(InstanceCredentials credentials);
        Task<bool> StartVerifyOracleInstanceCredentials(InstanceCredentials credentials);

        OracleMetadata GetOracleMetadata(MetadataCredentials metadataCredentials);
        Task<OracleMetadata> StartGetOracleMetadata(MetadataCredentials metadataCredentials);
    }
}

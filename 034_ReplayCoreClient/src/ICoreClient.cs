/*
 * Declares the client-side contract for calling a Core. A factory turns a Uri into an ICoreClient,
 * and that root client exposes one get-only property per management area, each typed as its own
 * sub-client interface. Every sub-client interface declared here begins with ResetConnection. Each
 * of its other operations comes as a blocking method plus a Start-prefixed twin returning a Task
 * of the same result, and some reads also add a Cached pair that takes a knownETag string and
 * wraps the result in CachedResponse. Callers go from factory to root client, then to a sub-client
 * property, then to the member.
 */
using Replay.Common.Contracts.BootCdBuilder;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.CoreCallback;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.BootCdBuilder;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;
using Replay.Core.Contracts.Diagnostics;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Clusters;
using System;
using System.Threading.Tasks;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Single creation point declared here for a root client. It takes only the target address, so
    /// any other setting must be applied to the returned ICoreClient afterwards, such as
    /// DoInMemoryCalls or IncludeTimestampIntoRequest.
    /// </summary>
    public interface ICoreClientFactory
    {
        ICoreClient Create(Uri uri);
    }

    /// <summary>
    /// Root client that groups the per-area sub-clients behind properties, so a caller keeps one
    /// object and navigates from it, for example client.CloudManagement.ListContainers(accountId).
    /// Authentication members are inherited from IClientAuthentication rather than declared here.
    /// </summary>
    public interface ICoreClient : IClientAuthentication
    {
        /// <summary>
        /// Get-only. Nothing in these interfaces ties it to the Uri passed to
        /// ICoreClientFactory.Create, so any such link rests on the implementing class.
        /// </summary>
        Uri Uri { get; }

        /// <summary>
        /// Read-write, and declared only on the root. No sub-client interface has a matching
        /// member, so it is set once per ICoreClient rather than per area.
        /// </summary>
        bool DoInMemoryCalls { get; set; }

        /// <summary>
        /// Another root-only read-write switch, like DoInMemoryCalls. It does not appear in any
        /// operation signature, so callers cannot turn it on or off per call through these
        /// interfaces.
        /// </summary>
        bool IncludeTimestampIntoRequest { get; set; }
        /// <summary>
        /// This and every following property are get-only, so a caller cannot replace a sub-client
        /// through this interface. Whether repeated reads return the same instance is not fixed by
        /// the contract.
        /// </summary>
        IVSphereManagementCoreClient VSphereManagement { get; }
        IUtilitiesManagementCoreClient UtilitiesManagement { get; }
        IReplayEngineManagementCoreClient ReplayEngineManagement { get; }
        IDatabaseStorageManagementCoreClient DatabaseStorageManagement { get; }
        ICoreCallbackManagementCoreClient CoreCallbackManagement { get; }
        IClustersManagementCoreClient ClustersManagement { get; }
        ITapeBackupManagementCoreClient TapeBackupManagement { get; }
        ISnmpManagementCoreClient SnmpManagement { get; }
        IProtectedItemsManagementCoreClient ProtectedItemsManagement { get; }
        IEncryptionKeyManagementCoreClient EncryptionKeyManagement { get; }
        INightlyJobsManagementCoreClient NightlyJobsManagement { get; }
        ILogTruncationManagementCoreClient LogTruncationManagement { get; }
        IEmailsManagementCoreClient EmailsManagement { get; }
        IFileSearchManagementCoreClient FileSearchManagement { get; }
        IAutoReportManagementCoreClient AutoReportManagement { get; }
        IAmazonSeedingManagementCoreClient AmazonSeedingManagement { get; }
        IStatusSummaryManagementCoreClient StatusSummaryManagement { get; }
        ITransferSchedulerManagementCoreClient TransferSchedulerManagement { get; }
        ITransferQueueManagementCoreClient TransferQueueManagement { get; }
        ISyntheticManagementCoreClient SyntheticManagement { get; }
        ISqlManagementCoreClient SqlManagement { get; }
        ICoreSettingsManagementCoreClient CoreSettingsManagement { get; }
        IRollupManagementCoreClient RollupManagement { get; }
        IRollbackManagementCoreClient RollbackManagement { get; }
        IRepositoryManagementCoreClient RepositoryManagement { get; }
        IReportingManagementCoreClient ReportingManagement { get; }
        /// <summary>
        /// Communication and Management variants of one area, as here and for PushInstall, are
        /// separate properties with separate interface types. A member of one is not reachable
        /// through the other.
        /// </summary>
        IReplicationCommunicationCoreClient ReplicationCommunication { get; }
        IReplicationManagementCoreClient ReplicationManagement { get; }
        ISeedDriveManagementCoreClient SeedDriveManagement { get; }
        IRecoveryPointsManagementCoreClient RecoveryPointsManagement { get; }
        IPushInstallCommunicationCoreClient PushInstallCommunication { get; }
        IPushInstallManagementCoreClient PushInstallManagement { get; }
        IOracleManagementCoreClient OracleManagement { get; }
        IOracleDatabaseRecoveryPointsManagementCoreClient OracleDatabaseRecoveryPointsManagement { get; }
        /// <summary>
        /// The four O3EPhantom sub-clients are separate properties. CoreBackupRestoreManagement
        /// reads their repository settings out of a configuration backup through
        /// ReadO3EPhantomRepositoriesFromBackupSettings.
        /// </summary>
        IO3EPhantomManagementCoreClient O3EPhantomManagement { get; }
        IO3EPhantomServerManagementCoreClient O3EPhantomServerManagement { get; }
        IO3EPhantomDeploymentManagementCoreClient O3EPhantomDeploymentManagement { get; }
        IO3EPhantomAgentMigrationManagementCoreClient O3EPhantomAgentMigrationManagement { get; }
        IRemoteMountManagementCoreClient RemoteMountManagement { get; }
        ILocalMountManagementCoreClient LocalMountManagement { get; }
        IMailboxRestoreManagementCoreClient MailboxRestoreManagement { get; }
        ILoggingManagementCoreClient LoggingManagement { get; }
        IFoglightManagementCoreClient FoglightManagement { get; }
        IFeatureTogglesManagementCoreClient FeatureTogglesManagement { get; }
        IExchangeManagementCoreClient ExchangeManagement { get; }
        ICoreDiagnosticsManagementCoreClient CoreDiagnosticsManagement { get; }
        IDashboardReportsManagementCoreClient DashboardReportsManagement { get; }
        IBackgroundJobManagementCoreClient BackgroundJobManagement { get; }
        IAutoUpdateManagementCoreClient AutoUpdateManagement { get; }
        ICoreMetadataManagementCoreClient CoreMetadataManagement { get; }
        ILicenseManagementCoreClient LicenseManagement { get; }
        IHyperVManagementCoreClient HyperVManagement { get; }
        IExportQueueManagementCoreClient ExportQueueManagement { get; }
        IExportSchedulerManagementCoreClient ExportSchedulerManagement { get; }
        IEventsManagementCoreClient EventsManagement { get; }
        IDvmPerformanceLoggingManagementCoreClient DvmPerformanceLoggingManagement { get; }
        ICredentialsVaultManagementCoreClient CredentialsVaultManagement { get; }
        ICoreBackupRestoreManagementCoreClient CoreBackupRestoreManagement { get; }
        /// <summary>
        /// CloudManagement, AzureManagement and CloudCommunicationManagement are three distinct
        /// sub-clients. Cloud account and container members live on the first, and the Get/Set
        /// configuration pair for cloud communication lives on the third.
        /// </summary>
        ICloudManagementCoreClient CloudManagement { get; }
        IAzureManagementCoreClient AzureManagement { get; }
        ICloudCommunicationManagementCoreClient CloudCommunicationManagement { get; }
        IBootCdBuilderManagementCoreClient BootCdBuilderManagement { get; }
        IIsoDatabaseManagementCoreClient IsoDatabaseManagement { get; }
        IBackupManagementCoreClient BackupManagement { get; }
        IBackupRepositoryManagementCoreClient BackupRepositoryManagement { get; }
        IApplianceManagementCoreClient ApplianceManagement { get; }
        IFtbuApplianceManagementCoreClient FtbuApplianceManagement { get; }
        IVirtualApplianceManagementCoreClient VirtualApplianceManagement { get; }
        IAgentsManagementCoreClient AgentsManagement { get; }
        IAgentDiagnosticsManagementCoreClient AgentDiagnosticsManagement { get; }
        IAgentsGroupsManagementCoreClient AgentsGroupsManagement { get; }
        IApplicationIdManagementCoreClient ApplicationIdManagement { get; }
        INetworkScannerManagementCoreClient NetworkScannerManagement { get; }
        IVddkApiManagementCoreClient VddkApiManagement { get; }
        IVirtualDiskManagementCoreClient VirtualDiskManagement { get; }
        IHyperVAgentManagementCoreClient HyperVAgentManagement { get; }
        IOperatingSystemManagementCoreClient OperatingSystemManagement { get; }
        IDiagnosticsManagementCoreClient DiagnosticsManagement { get; }
        IServiceHostManagementCoreClient ServiceHostManagement { get; }
        ILocalizationManagementCoreClient LocalizationManagement { get; }
        IWhiteLabelingManagementCoreClient WhiteLabelingManagement { get; }
    }

    /// <summary>
    /// Boot CD builder sub-client. Its members can detect the ADK and the latest fully supported
    /// WinPE version, check driver packages, UltraVNC and network adapter input, and start an ISO
    /// build that reports a BackgroundJobInfo. GetBuildingIsoJobInfo reads that kind of job info
    /// again later.
    /// </summary>
    public interface IBootCdBuilderManagementCoreClient
    {
        /// <summary>
        /// Declared first in every sub-client interface in this file. It takes nothing, returns
        /// nothing, and unlike the other members has no Start-prefixed Task twin.
        /// </summary>
        void ResetConnection();
        string GetDefaultOutputPath();
        /// <summary>
        /// The Start prefix marks the Task-returning twin of the blocking method above. The result
        /// type carries over unchanged, here string becomes Task&lt;string&gt;.
        /// </summary>
        System.Threading.Tasks.Task<string> StartGetDefaultOutputPath();
        /// <summary>
        /// Cached pair: the same arguments as the plain read plus knownETag appended last, with the
        /// result wrapped in CachedResponse&lt;string&gt;. Only some reads get this pair.
        /// GetUltraVncExecutableFilePath and ValidateDriverPackages below have none.
        /// </summary>
        CachedResponse<string> CachedGetDefaultOutputPath(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<string>> StartCachedGetDefaultOutputPath(string knownETag);
        /// <summary>
        /// Takes the same BootCdBuilderRequest type as VerifyUltraVncExecutableFile,
        /// StartBuildingIso and VerifyNetworkAdapterConfiguration, so a single request object can
        /// be passed to each of them.
        /// </summary>
        string GetUltraVncExecutableFilePath(BootCdBuilderRequest request);
        System.Threading.Tasks.Task<string> StartGetUltraVncExecutableFilePath(BootCdBuilderRequest request);
        /// <summary>
        /// Returns a DriverPackageValidationResponse object, whereas the Verify members return a
        /// bool or nothing. Its twin is therefore Task&lt;DriverPackageValidationResponse&gt;.
        /// </summary>
        DriverPackageValidationResponse ValidateDriverPackages(DriverPackageValidationRequest request);
        System.Threading.Tasks.Task<DriverPackageValidationResponse> StartValidateDriverPackages(DriverPackageValidationRequest request);
        /// <summary>
        /// Takes no arguments, so the check cannot be pointed at any request or parameters supplied
        /// by the caller.
        /// </summary>
        bool VerifyPeimgSupportCurrentWindowsVersion();
        System.Threading.Tasks.Task<bool> StartVerifyPeimgSupportCurrentWindowsVersion();
        bool VerifyUltraVncExecutableFile(BootCdBuilderRequest request);
        System.Threading.Tasks.Task<bool> StartVerifyUltraVncExecutableFile(BootCdBuilderRequest request);
        /// <summary>
        /// Returns no value, so its async twin is a plain Task. A caller gets no bool or response
        /// object to inspect, unlike the two Verify members above.
        /// </summary>
        void VerifyBuildingIsoParameters(BootCdBuilderParams bootCdBuilderParams);
        System.Threading.Tasks.Task StartVerifyBuildingIsoParameters(BootCdBuilderParams bootCdBuilderParams);
        /// <summary>
        /// Despite its name this is the blocking form. Its Task-returning twin is therefore
        /// StartStartBuildingIso, and the same doubled prefix appears for StartUpload,
        /// StartDownload and StartGatheringDiagnosticInfo.
        /// </summary>
        Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo StartBuildingIso(BootCdBuilderRequest request);
        System.Threading.Tasks.Task<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo> StartStartBuildingIso(BootCdBuilderRequest request);
        /// <summary>
        /// Takes no job id, so it cannot choose among jobs by argument. It returns the same
        /// BackgroundJobInfo type that StartBuildingIso returns.
        /// </summary>
        Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo GetBuildingIsoJobInfo();
        System.Threading.Tasks.Task<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo> StartGetBuildingIsoJobInfo();
        void VerifyNetworkAdapterConfiguration(BootCdBuilderRequest request);
        System.Threading.Tasks.Task StartVerifyNetworkAdapterConfiguration(BootCdBuilderRequest request);
        /// <summary>
        /// Parameterless, returning an AdkProductInfo. It has no Cached pair, while
        /// LatestFullySupportedWinPeVersion below does.
        /// </summary>
        AdkProductInfo DetectAdkInstallation();
        System.Threading.Tasks.Task<AdkProductInfo> StartDetectAdkInstallation();
        WinPeVersion LatestFullySupportedWinPeVersion();
        System.Threading.Tasks.Task<WinPeVersion> StartLatestFullySupportedWinPeVersion();
        CachedResponse<WinPeVersion> CachedLatestFullySupportedWinPeVersion(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<WinPeVersion>> StartCachedLatestFullySupportedWinPeVersion(string knownETag);
    }

    /// <summary>
    /// Cloud communication sub-client: a Get/Set pair over one CloudCommunicationConfiguration
    /// object. Set returns nothing, so after writing, a caller sees the stored state only by
    /// reading it back through Get or CachedGet.
    /// </summary>
    public interface ICloudCommunicationManagementCoreClient
    {
        void ResetConnection();
        Replay.Core.Contracts.CloudCommunication.CloudCommunicationConfiguration GetCloudCommunicationConfiguration();
        System.Threading.Tasks.Task<Replay.Core.Contracts.CloudCommunication.CloudCommunicationConfiguration> StartGetCloudCommunicationConfiguration();
        CachedResponse<Replay.Core.Contracts.CloudCommunication.CloudCommunicationConfiguration> CachedGetCloudCommunicationConfiguration(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.CloudCommunication.CloudCommunicationConfiguration>> StartCachedGetCloudCommunicationConfiguration(string knownETag);
        void SetCloudCommunicationConfiguration(Replay.Core.Contracts.CloudCommunication.CloudCommunicationConfiguration cloudCommunicationConfiguration);
        System.Threading.Tasks.Task StartSetCloudCommunicationConfiguration(Replay.Core.Contracts.CloudCommunication.CloudCommunicationConfiguration cloudCommunicationConfiguration);
    }

    /// <summary>
    /// Cloud sub-client covering stored accounts, browsing of containers, items, folders and files,
    /// upload and download jobs, cloud configuration, region lists, the EC2 environment and Glacier
    /// job info.
    /// </summary>
    public interface ICloudManagementCoreClient
    {
        void ResetConnection();
        /// <summary>
        /// Takes the account id as a string and has a Cached pair. ListItems, ListFolders and
        /// ListFiles instead take a CloudLocation and have no Cached pair.
        /// </summary>
        Replay.Common.Contracts.Cloud.CloudItemCollection ListContainers(string accountId);
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.CloudItemCollection> StartListContainers(string accountId);
        CachedResponse<Replay.Common.Contracts.Cloud.CloudItemCollection> CachedListContainers(string accountId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Replay.Common.Contracts.Cloud.CloudItemCollection>> StartCachedListContainers(string accountId, string knownETag);
        Replay.Common.Contracts.Cloud.CloudItemCollection ListItems(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudLocation cloudLocation);
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.CloudItemCollection> StartListItems(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudLocation cloudLocation);
        Replay.Common.Contracts.Cloud.CloudItemCollection ListFolders(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudLocation cloudLocation);
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.CloudItemCollection> StartListFolders(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudLocation cloudLocation);
        Replay.Common.Contracts.Cloud.CloudItemCollection ListFiles(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudLocation cloudLocation);
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.CloudItemCollection> StartListFiles(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudLocation cloudLocation);
        /// <summary>
        /// Blocking form that returns a Guid; its Task twin is StartStartUpload. StartDownload
        /// below follows the same naming and return type.
        /// </summary>
        Guid StartUpload(Replay.Core.Contracts.Cloud.UploadToCloudJobRequest request);
        System.Threading.Tasks.Task<Guid> StartStartUpload(Replay.Core.Contracts.Cloud.UploadToCloudJobRequest request);
        Guid StartDownload(Replay.Core.Contracts.Cloud.DownloadFromCloudJobRequest request);
        System.Threading.Tasks.Task<Guid> StartStartDownload(Replay.Core.Contracts.Cloud.DownloadFromCloudJobRequest request);
        /// <summary>
        /// Returns a Guid, while every other account member takes accountId as a string. A returned
        /// Guid used as such an id has to be passed in string form.
        /// </summary>
        Guid AddConfigurationAccount(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount account);
        System.Threading.Tasks.Task<Guid> StartAddConfigurationAccount(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount account);
        /// <summary>
        /// Takes the whole CloudAccount and no separate id, unlike Delete, IsUsed and Get, which
        /// take accountId.
        /// </summary>
        void UpdateConfigurationAccount(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount account);
        System.Threading.Tasks.Task StartUpdateConfigurationAccount(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount account);
        void DeleteConfigurationAccount(string accountId);
        System.Threading.Tasks.Task StartDeleteConfigurationAccount(string accountId);
        /// <summary>
        /// Returns a bool for one accountId and has a Cached pair. A caller can query it before
        /// DeleteConfigurationAccount, but the interface itself imposes no such order.
        /// </summary>
        bool IsConfigurationAccountUsed(string accountId);
        System.Threading.Tasks.Task<bool> StartIsConfigurationAccountUsed(string accountId);
        CachedResponse<bool> CachedIsConfigurationAccountUsed(string accountId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsConfigurationAccountUsed(string accountId, string knownETag);
        Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount GetConfigurationAccount(string accountId);
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount> StartGetConfigurationAccount(string accountId);
        CachedResponse<Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount> CachedGetConfigurationAccount(string accountId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount>> StartCachedGetConfigurationAccount(string accountId, string knownETag);
        /// <summary>
        /// Takes a full CloudAccount rather than an accountId, so the account to check is supplied
        /// whole instead of being named by id. It returns nothing.
        /// </summary>
        void VerifyConnect(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount account);
        System.Threading.Tasks.Task StartVerifyConnect(Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.CloudAccount account);
        /// <summary>
        /// Get/Set pair over one CloudServiceConfiguration. As with cloud communication, Set
        /// returns nothing, so confirming a change means reading it again.
        /// </summary>
        Replay.Core.Contracts.Cloud.CloudServiceConfiguration GetCloudConfiguration();
        System.Threading.Tasks.Task<Replay.Core.Contracts.Cloud.CloudServiceConfiguration> StartGetCloudConfiguration();
        CachedResponse<Replay.Core.Contracts.Cloud.CloudServiceConfiguration> CachedGetCloudConfiguration(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Cloud.CloudServiceConfiguration>> StartCachedGetCloudConfiguration(string knownETag);
        void SetCloudConfiguration(Replay.Core.Contracts.Cloud.CloudServiceConfiguration cloudConfiguration);
        System.Threading.Tasks.Task StartSetCloudConfiguration(Replay.Core.Contracts.Cloud.CloudServiceConfiguration cloudConfiguration);
        /// <summary>
        /// Region lists for two providers are separate parameterless reads, each with a Cached
        /// pair. GetEc2Environment below instead takes an accountId.
        /// </summary>
        Replay.Common.Contracts.Cloud.Rackspace.RackspaceRegionsCollection GetRackspaceRegions();
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.Rackspace.RackspaceRegionsCollection> StartGetRackspaceRegions();
        CachedResponse<Replay.Common.Contracts.Cloud.Rackspace.RackspaceRegionsCollection> CachedGetRackspaceRegions(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Replay.Common.Contracts.Cloud.Rackspace.RackspaceRegionsCollection>> StartCachedGetRackspaceRegions(string knownETag);
        Replay.Common.Contracts.Cloud.WindowsAzure.AzureRegionsCollection GetAzureRegions();
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.WindowsAzure.AzureRegionsCollection> StartGetAzureRegions();
        CachedResponse<Replay.Common.Contracts.Cloud.WindowsAzure.AzureRegionsCollection> CachedGetAzureRegions(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Replay.Common.Contracts.Cloud.WindowsAzure.AzureRegionsCollection>> StartCachedGetAzureRegions(string knownETag);
        Replay.Common.Contracts.Virtualization.EC2.Ec2VpcInfoCollection GetEc2Environment(string accountId);
        System.Threading.Tasks.Task<Replay.Common.Contracts.Virtualization.EC2.Ec2VpcInfoCollection> StartGetEc2Environment(string accountId);
        CachedResponse<Replay.Common.Contracts.Virtualization.EC2.Ec2VpcInfoCollection> CachedGetEc2Environment(string accountId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Replay.Common.Contracts.Virtualization.EC2.Ec2VpcInfoCollection>> StartCachedGetEc2Environment(string accountId, string knownETag);
        /// <summary>
        /// Needs both a jobId string and an AmazonCloudBackupLocation, and has no Cached pair.
        /// </summary>
        Replay.Common.Contracts.Cloud.Amazon.Glacier.AmazonGlacierJobInfo GetAmazonGlacierJobInfo(string jobId, Replay.Core.Contracts.Backup.Locations.AmazonCloudBackupLocation location);
        System.Threading.Tasks.Task<Replay.Common.Contracts.Cloud.Amazon.Glacier.AmazonGlacierJobInfo> StartGetAmazonGlacierJobInfo(string jobId, Replay.Core.Contracts.Backup.Locations.AmazonCloudBackupLocation location);
    }

    /// <summary>
    /// Cluster sub-client. Reads are keyed by clusterAgentId, while the add and convert members
    /// return an AgentInfoSummary for the affected agent.
    /// </summary>
    public interface IClustersManagementCoreClient
    {
        void ResetConnection();
        /// <summary>
        /// GetClusterNodes and GetReplicatedClusterNodes share the same signature shape, taking
        /// clusterAgentId and returning AgentInfoCollection, and each has its own Cached pair.
        /// </summary>
        AgentInfoCollection GetClusterNodes(string clusterAgentId);
        System.Threading.Tasks.Task<AgentInfoCollection> StartGetClusterNodes(string clusterAgentId);
        CachedResponse<AgentInfoCollection> CachedGetClusterNodes(string clusterAgentId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<AgentInfoCollection>> StartCachedGetClusterNodes(string clusterAgentId, string knownETag);
        AgentInfoCollection GetReplicatedClusterNodes(string clusterAgentId);
        System.Threading.Tasks.Task<AgentInfoCollection> StartGetReplicatedClusterNodes(string clusterAgentId);
        CachedResponse<AgentInfoCollection> CachedGetReplicatedClusterNodes(string clusterAgentId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<AgentInfoCollection>> StartCachedGetReplicatedClusterNodes(string clusterAgentId, string knownETag);
        /// <summary>
        /// Takes an AgentDescriptor rather than an id and returns a ClusterPairingCheckResult. It
        /// can be called before AddClusterAgent, since it needs no cluster that is already added.
        /// </summary>
        ClusterPairingCheckResult ValidateClusterProtectionAbility(AgentDescriptor agentDescriptor);
        System.Threading.Tasks.Task<ClusterPairingCheckResult> StartValidateClusterProtectionAbility(AgentDescriptor agentDescriptor);
        AgentInfoSummary AddClusterAgent(AddClusterRequest request);
        System.Threading.Tasks.Task<AgentInfoSummary> StartAddClusterAgent(AddClusterRequest request);
        /// <summary>
        /// Takes the cluster id as a plain string named clusterId, plus an AddAgentRequest
        /// describing the node.
        /// </summary>
        AgentInfoSummary AddClusterNodeAgent(string clusterId, AddAgentRequest nodeRequest);
        System.Threading.Tasks.Task<AgentInfoSummary> StartAddClusterNodeAgent(string clusterId, AddAgentRequest nodeRequest);
        /// <summary>
        /// The two convert members each take a single string id and return AgentInfoSummary: one
        /// takes a cluster node id, the other an agent id.
        /// </summary>
        AgentInfoSummary ConvertClusterNodeToAgent(string clusterNodeId);
        System.Threading.Tasks.Task<AgentInfoSummary> StartConvertClusterNodeToAgent(string clusterNodeId);
        AgentInfoSummary ConvertAgentToClusterNode(string agentId);
        System.Threading.Tasks.Task<AgentInfoSummary> StartConvertAgentToClusterNode(string agentId);
        /// <summary>
        /// Returns the repository ids as a GuidCollection, not as repository objects, and has a
        /// Cached pair.
        /// </summary>
        GuidCollection GetRecommendedClusterRepositoryIds(string clusterAgentId);
        System.Threading.Tasks.Task<GuidCollection> StartGetRecommendedClusterRepositoryIds(string clusterAgentId);
        CachedResponse<GuidCollection> CachedGetRecommendedClusterRepositoryIds(string clusterAgentId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<GuidCollection>> StartCachedGetRecommendedClusterRepositoryIds(string clusterAgentId, string knownETag);
    }

    /// <summary>
    /// Core configuration backup and restore sub-client. Backup and the Read members take a
    /// ConfigurationBackupLocation, the restore members and the version check take
    /// CoreRestoreSettings, and CoreConfigurationExists takes a raw path string.
    /// </summary>
    public interface ICoreBackupRestoreManagementCoreClient
    {
        void ResetConnection();
        /// <summary>
        /// The location type comes from Replay.ServiceHost.Contracts.Configuration and is written
        /// out in full because that namespace is not imported at the top.
        /// </summary>
        void BackupCoreConfiguration(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation configurationBackupLocation);
        System.Threading.Tasks.Task StartBackupCoreConfiguration(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation configurationBackupLocation);
        /// <summary>
        /// The two restore members take identical CoreRestoreSettings and differ only by the
        /// WithRestart name. Both return nothing.
        /// </summary>
        void RestoreCoreConfigurationWithRestart(CoreRestoreSettings coreRestoreSettings);
        System.Threading.Tasks.Task StartRestoreCoreConfigurationWithRestart(CoreRestoreSettings coreRestoreSettings);
        void RestoreCoreConfiguration(CoreRestoreSettings coreRestoreSettings);
        System.Threading.Tasks.Task StartRestoreCoreConfiguration(CoreRestoreSettings coreRestoreSettings);
        /// <summary>
        /// Accepts the same location type that BackupCoreConfiguration writes to, and returns the
        /// repositories found there as a ValidationRepositoryDirectory.
        /// </summary>
        ValidationRepositoryDirectory ReadRepositoriesFromBackupSettings(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation configurationBackupLocation);
        System.Threading.Tasks.Task<ValidationRepositoryDirectory> StartReadRepositoriesFromBackupSettings(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation configurationBackupLocation);
        ValidationPhantomRepositoryConfigurations ReadO3EPhantomRepositoriesFromBackupSettings(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation configurationBackupLocation);
        System.Threading.Tasks.Task<ValidationPhantomRepositoryConfigurations> StartReadO3EPhantomRepositoriesFromBackupSettings(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation configurationBackupLocation);
        /// <summary>
        /// Checks one RepositoryDirectory and reports the outcome as a bool.
        /// ValidateCoreConfigurationLocation and ValidateCoreConfigurationVersion below return
        /// nothing.
        /// </summary>
        bool ValidateRepositoryDirectory(RepositoryDirectory directory);
        System.Threading.Tasks.Task<bool> StartValidateRepositoryDirectory(RepositoryDirectory directory);
        void ValidateCoreConfigurationLocation(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation coreConfigurationLocation);
        System.Threading.Tasks.Task StartValidateCoreConfigurationLocation(Replay.ServiceHost.Contracts.Configuration.ConfigurationBackupLocation coreConfigurationLocation);
        /// <summary>
        /// The parameter is named coreConfigurationLocation but its type is CoreRestoreSettings,
        /// the same type the restore members take, so a settings object built for a restore can be
        /// passed here.
        /// </summary>
        void ValidateCoreConfigurationVersion(CoreRestoreSettings coreConfigurationLocation);
        System.Threading.Tasks.Task StartValidateCoreConfigurationVersion(CoreRestoreSettings coreConfigurationLocation);
        /// <summary>
        /// Takes a plain string path rather than a ConfigurationBackupLocation and answers with a
        /// bool.
        /// </summary>
        bool CoreConfigurationExists(string path);
        System.Threading.Tasks.Task<bool> StartCoreConfigurationExists(string path);
    }

    /// <summary>
    /// Core callback sub-client: a parameterless connection check that returns a Guid and has a
    /// Cached pair, plus one request/response call for agent protection.
    /// </summary>
    public interface ICoreCallbackManagementCoreClient
    {
        void ResetConnection();
        Guid VerifyConnect();
        System.Threading.Tasks.Task<Guid> StartVerifyConnect();
        CachedResponse<Guid> CachedVerifyConnect(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<Guid>> StartCachedVerifyConnect(string knownETag);
        /// <summary>
        /// Takes a CoreCallbackRequest and returns a CoreCallbackResponse. It has no Cached pair,
        /// only the Start twin.
        /// </summary>
        CoreCallbackResponse ProcessAgentProtectionRequest(CoreCallbackRequest coreCallbackRequest);
        System.Threading.Tasks.Task<CoreCallbackResponse> StartProcessAgentProtectionRequest(CoreCallbackRequest coreCallbackRequest);
    }

    /// <summary>
    /// Diagnostics and service-control sub-client: diagnostic gathering, restart, stop, cancel-stop
    /// and a state read.
    /// </summary>
    public interface ICoreDiagnosticsManagementCoreClient
    {
        void ResetConnection();
        /// <summary>
        /// Blocking form despite the Start prefix, so its Task twin is
        /// StartStartGatheringDiagnosticInfo. It returns a
        /// StartGatheringDiagnosticInformationResponse object.
        /// </summary>
        StartGatheringDiagnosticInformationResponse StartGatheringDiagnosticInfo(CollectDiagnosticInfoJobRequest request);
        System.Threading.Tasks.Task<StartGatheringDiagnosticInformationResponse> StartStartGatheringDiagnosticInfo(CollectDiagnosticInfoJobRequest request);
        /// <summary>
        /// cancelAllJobs is typed as string, not bool, in both RestartService and StopService and
        /// in their twins, so callers pass its text form.
        /// </summary>
        void RestartService(string cancelAllJobs);
        System.Threading.Tasks.Task StartRestartService(string cancelAllJobs);
        void StopService(string cancelAllJobs);
        System.Threading.Tasks.Task StartStopService(string cancelAllJobs);
        /// <summary>
        /// Takes no arguments and carries no cancelAllJobs value, unlike StopService.
        /// </summary>
        void CancelStopService();
        System.Threading.Tasks.Task StartCancelStopService();
        /// <summary>
        /// Parameterless read of the ServiceState with no Cached pair, so each poll is a plain
        /// call.
        /// </summary>
        ServiceState GetCurrentServiceState();
        System.Threading.Tasks.Task<ServiceState> StartGetCurrentServiceState();
    }

    /// <summary>
    /// Core metadata sub-client with four reads, full or summary crossed with current or cached,
    /// each with a Start twin and a Cached pair, plus a setter for the startup guide flag.
    /// </summary>
    public interface ICoreMetadataManagementCoreClient
    {
        void ResetConnection();
        /// <summary>
        /// GetCurrent returns CoreMetadata, while GetCurrentSummary returns the separate
        /// CoreSummaryMetadata type. The two are not interchangeable.
        /// </summary>
        CoreMetadata GetCurrent();
        System.Threading.Tasks.Task<CoreMetadata> StartGetCurrent();
        CachedResponse<CoreMetadata> CachedGetCurrent(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<CoreMetadata>> StartCachedGetCurrent(string knownETag);
        CoreSummaryMetadata GetCurrentSummary();
        System.Threading.Tasks.Task<CoreSummaryMetadata> StartGetCurrentSummary();
        CachedResponse<CoreSummaryMetadata> CachedGetCurrentSummary(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<CoreSummaryMetadata>> StartCachedGetCurrentSummary(string knownETag);
        /// <summary>
        /// Here Cached is part of the operation name, so the ETag variant becomes CachedGetCached.
        /// The leading Cached always marks the knownETag pair, while the trailing one belongs to
        /// the operation itself.
        /// </summary>
        CoreMetadata GetCached();
        System.Threading.Tasks.Task<CoreMetadata> StartGetCached();
        CachedResponse<CoreMetadata> CachedGetCached(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<CoreMetadata>> StartCachedGetCached(string knownETag);
        CoreSummaryMetadata GetCachedSummary();
        System.Threading.Tasks.Task<CoreSummaryMetadata> StartGetCachedSummary();
        CachedResponse<CoreSummaryMetadata> CachedGetCachedSummary(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<CoreSummaryMetadata>> StartCachedGetCachedSummary(string knownETag);
        /// <summary>
        /// The flag is passed as a string named finished rather than as a bool. It returns nothing,
        /// and the interface declares no matching getter.
        /// </summary>
        void SetStartupGuideFinished(string finished);
        System.Threading.Tasks.Task StartSetStartupGuideFinished(string finished);
    }
}

using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Description;
using Replay.Core.Contracts;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// This is the single entry point that holds one lazily created client per management service.
	/// It also holds the shared endpoint, call flags, timeouts, client certificates and credentials
	/// that those clients receive.
	/// </summary>
	public class CoreClient : ICoreClient, IClientAuthentication
	{
		/// <summary>
		/// This is written only in the constructor and has no setter. Every sub-client is built
		/// from this value, so the endpoint cannot change for the life of the client. A null uri is
		/// not rejected here.
		/// </summary>
		private Uri _uri;

		/// <summary>
		/// The field holding the DoInMemoryCalls flag. Only sub-clients created after it is set
		/// pick up a change, because each reads the flag once at creation.
		/// </summary>
		private bool _doInMemoryCalls;
		/// <summary>
		/// The field holding the IncludeTimestampIntoRequest flag. The same first-access capture
		/// rule applies as for the in-memory flag.
		/// </summary>
		private bool _includeTimestampIntoRequest;

		/// <summary>
		/// Only the URI, the timeout settings and the lazy factories are set up here. No connection
		/// is opened and no service client is created until a property is read.
		/// </summary>
		public CoreClient(Uri uri)
		{
			_uri = uri;
			// This starts non-null so callers can adjust timeouts without creating the settings
			// first. The public setter still allows null to be assigned.
			TimeoutSettings = new ClientTimeoutSettings();

			// Each sub-client is built on first access to its property, not here. The `true` flag
			// makes the Lazy thread-safe: when several threads race on first access, exactly one
			// instance is built and all of them get it. Sub-clients that are never touched are
			// never built.
			_vSphereManagement = new Lazy<VSphereManagementCoreClient>(() => new VSphereManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_utilitiesManagement = new Lazy<UtilitiesManagementCoreClient>(() => new UtilitiesManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_replayEngineManagement = new Lazy<ReplayEngineManagementCoreClient>(() => new ReplayEngineManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_databaseStorageManagement = new Lazy<DatabaseStorageManagementCoreClient>(() => new DatabaseStorageManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_coreCallbackManagement = new Lazy<CoreCallbackManagementCoreClient>(() => new CoreCallbackManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_clustersManagement = new Lazy<ClustersManagementCoreClient>(() => new ClustersManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_tapeBackupManagement = new Lazy<TapeBackupManagementCoreClient>(() => new TapeBackupManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_snmpManagement = new Lazy<SnmpManagementCoreClient>(() => new SnmpManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_protectedItemsManagement = new Lazy<ProtectedItemsManagementCoreClient>(() => new ProtectedItemsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_encryptionKeyManagement = new Lazy<EncryptionKeyManagementCoreClient>(() => new EncryptionKeyManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_nightlyJobsManagement = new Lazy<NightlyJobsManagementCoreClient>(() => new NightlyJobsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_logTruncationManagement = new Lazy<LogTruncationManagementCoreClient>(() => new LogTruncationManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_emailsManagement = new Lazy<EmailsManagementCoreClient>(() => new EmailsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_fileSearchManagement = new Lazy<FileSearchManagementCoreClient>(() => new FileSearchManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_autoReportManagement = new Lazy<AutoReportManagementCoreClient>(() => new AutoReportManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_amazonSeedingManagement = new Lazy<AmazonSeedingManagementCoreClient>(() => new AmazonSeedingManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_statusSummaryManagement = new Lazy<StatusSummaryManagementCoreClient>(() => new StatusSummaryManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_transferSchedulerManagement = new Lazy<TransferSchedulerManagementCoreClient>(() => new TransferSchedulerManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_transferQueueManagement = new Lazy<TransferQueueManagementCoreClient>(() => new TransferQueueManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_syntheticManagement = new Lazy<SyntheticManagementCoreClient>(() => new SyntheticManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_sqlManagement = new Lazy<SqlManagementCoreClient>(() => new SqlManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_coreSettingsManagement = new Lazy<CoreSettingsManagementCoreClient>(() => new CoreSettingsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_rollupManagement = new Lazy<RollupManagementCoreClient>(() => new RollupManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_rollbackManagement = new Lazy<RollbackManagementCoreClient>(() => new RollbackManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_repositoryManagement = new Lazy<RepositoryManagementCoreClient>(() => new RepositoryManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_reportingManagement = new Lazy<ReportingManagementCoreClient>(() => new ReportingManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_replicationCommunication = new Lazy<ReplicationCommunicationCoreClient>(() => new ReplicationCommunicationCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_replicationManagement = new Lazy<ReplicationManagementCoreClient>(() => new ReplicationManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_seedDriveManagement = new Lazy<SeedDriveManagementCoreClient>(() => new SeedDriveManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_recoveryPointsManagement = new Lazy<RecoveryPointsManagementCoreClient>(() => new RecoveryPointsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_pushInstallCommunication = new Lazy<PushInstallCommunicationCoreClient>(() => new PushInstallCommunicationCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_pushInstallManagement = new Lazy<PushInstallManagementCoreClient>(() => new PushInstallManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_oracleManagement = new Lazy<OracleManagementCoreClient>(() => new OracleManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_oracleDatabaseRecoveryPointsManagement = new Lazy<OracleDatabaseRecoveryPointsManagementCoreClient>(() => new OracleDatabaseRecoveryPointsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_o3EPhantomManagement = new Lazy<O3EPhantomManagementCoreClient>(() => new O3EPhantomManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_o3EPhantomServerManagement = new Lazy<O3EPhantomServerManagementCoreClient>(() => new O3EPhantomServerManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_o3EPhantomDeploymentManagement = new Lazy<O3EPhantomDeploymentManagementCoreClient>(() => new O3EPhantomDeploymentManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_o3EPhantomAgentMigrationManagement = new Lazy<O3EPhantomAgentMigrationManagementCoreClient>(() => new O3EPhantomAgentMigrationManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_remoteMountManagement = new Lazy<RemoteMountManagementCoreClient>(() => new RemoteMountManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_localMountManagement = new Lazy<LocalMountManagementCoreClient>(() => new LocalMountManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_mailboxRestoreManagement = new Lazy<MailboxRestoreManagementCoreClient>(() => new MailboxRestoreManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_loggingManagement = new Lazy<LoggingManagementCoreClient>(() => new LoggingManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_foglightManagement = new Lazy<FoglightManagementCoreClient>(() => new FoglightManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_featureTogglesManagement = new Lazy<FeatureTogglesManagementCoreClient>(() => new FeatureTogglesManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_exchangeManagement = new Lazy<ExchangeManagementCoreClient>(() => new ExchangeManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_coreDiagnosticsManagement = new Lazy<CoreDiagnosticsManagementCoreClient>(() => new CoreDiagnosticsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_dashboardReportsManagement = new Lazy<DashboardReportsManagementCoreClient>(() => new DashboardReportsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_backgroundJobManagement = new Lazy<BackgroundJobManagementCoreClient>(() => new BackgroundJobManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_autoUpdateManagement = new Lazy<AutoUpdateManagementCoreClient>(() => new AutoUpdateManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_coreMetadataManagement = new Lazy<CoreMetadataManagementCoreClient>(() => new CoreMetadataManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_licenseManagement = new Lazy<LicenseManagementCoreClient>(() => new LicenseManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_hyperVManagement = new Lazy<HyperVManagementCoreClient>(() => new HyperVManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_exportQueueManagement = new Lazy<ExportQueueManagementCoreClient>(() => new ExportQueueManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_exportSchedulerManagement = new Lazy<ExportSchedulerManagementCoreClient>(() => new ExportSchedulerManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_eventsManagement = new Lazy<EventsManagementCoreClient>(() => new EventsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_dvmPerformanceLoggingManagement = new Lazy<DvmPerformanceLoggingManagementCoreClient>(() => new DvmPerformanceLoggingManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_credentialsVaultManagement = new Lazy<CredentialsVaultManagementCoreClient>(() => new CredentialsVaultManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_coreBackupRestoreManagement = new Lazy<CoreBackupRestoreManagementCoreClient>(() => new CoreBackupRestoreManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_cloudManagement = new Lazy<CloudManagementCoreClient>(() => new CloudManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_azureManagement = new Lazy<AzureManagementCoreClient>(() => new AzureManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_cloudCommunicationManagement = new Lazy<CloudCommunicationManagementCoreClient>(() => new CloudCommunicationManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_bootCdBuilderManagement = new Lazy<BootCdBuilderManagementCoreClient>(() => new BootCdBuilderManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_isoDatabaseManagement = new Lazy<IsoDatabaseManagementCoreClient>(() => new IsoDatabaseManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_backupManagement = new Lazy<BackupManagementCoreClient>(() => new BackupManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_backupRepositoryManagement = new Lazy<BackupRepositoryManagementCoreClient>(() => new BackupRepositoryManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_applianceManagement = new Lazy<ApplianceManagementCoreClient>(() => new ApplianceManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_ftbuApplianceManagement = new Lazy<FtbuApplianceManagementCoreClient>(() => new FtbuApplianceManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_virtualApplianceManagement = new Lazy<VirtualApplianceManagementCoreClient>(() => new VirtualApplianceManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_agentsManagement = new Lazy<AgentsManagementCoreClient>(() => new AgentsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_agentDiagnosticsManagement = new Lazy<AgentDiagnosticsManagementCoreClient>(() => new AgentDiagnosticsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_agentsGroupsManagement = new Lazy<AgentsGroupsManagementCoreClient>(() => new AgentsGroupsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_applicationIdManagement = new Lazy<ApplicationIdManagementCoreClient>(() => new ApplicationIdManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_networkScannerManagement = new Lazy<NetworkScannerManagementCoreClient>(() => new NetworkScannerManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_vddkApiManagement = new Lazy<VddkApiManagementCoreClient>(() => new VddkApiManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_virtualDiskManagement = new Lazy<VirtualDiskManagementCoreClient>(() => new VirtualDiskManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_hyperVAgentManagement = new Lazy<HyperVAgentManagementCoreClient>(() => new HyperVAgentManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_operatingSystemManagement = new Lazy<OperatingSystemManagementCoreClient>(() => new OperatingSystemManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_diagnosticsManagement = new Lazy<DiagnosticsManagementCoreClient>(() => new DiagnosticsManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_serviceHostManagement = new Lazy<ServiceHostManagementCoreClient>(() => new ServiceHostManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_localizationManagement = new Lazy<LocalizationManagementCoreClient>(() => new LocalizationManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);
			_whiteLabelingManagement = new Lazy<WhiteLabelingManagementCoreClient>(() => new WhiteLabelingManagementCoreClient(this, _uri, DoInMemoryCalls, IncludeTimestampIntoRequest), true);

			#region CommunicationAspects
			// The certificate collection is also created lazily and thread-safely. Every read of
			// ClientCertificates returns this single collection, so certificates added later are
			// visible to anyone holding it.
			// This is assigned only in the constructor, so _clientCertificates is non-null once
			// construction completes.
			_clientCertificates = new Lazy<X509Certificate2Collection>(() => new X509Certificate2Collection(), true);
			#endregion CommunicationAspects
		}

		#region Properties
		#region CommunicationAspects
		#region ICommonClient

		/// <summary>
		/// the credentials that will be used for the NTLM authentication
		/// </summary>
		public NetworkCredential CustomCredentials { get; set; }

		/// <summary>
		/// a function that returns a new credential containing the username, password and domain for the NTLM authentication
		/// the value of this function will be used as a fallback strategy for the Custom credentials
		/// </summary>
		public Func<Uri, NetworkCredential> GetAlternateCredentials { get; set; }

		/// <summary>
		/// a function that validates the server certificate.
		/// This function must return true if the server is trusted
		/// </summary>
		public RemoteCertificateValidationCallback CertificateValidationCallback { get; set; }

		#endregion ICommonClient
		#region IClientAuthentication
		/// <summary>
		/// the authentication credentials
		/// </summary>
		public ICredentials InternalCredentials { get; private set; }

		#endregion IClientAuthentication
		#endregion CommunicationAspects
		/// <summary>
		/// This is a settable reference that is shared with every sub-client through this instance.
		/// Replacing it or changing its members affects this one client object.
		/// </summary>
		public ClientTimeoutSettings TimeoutSettings { get; set; }
		/// <summary>
		/// This is read-only. It returns the same URI that every sub-client was built with.
		/// </summary>
		public Uri Uri
		{
			get
			{
				return _uri;
			}
		}

		/// <summary>
		/// Changes made here reach only the sub-clients that have not yet been created. Each
		/// captures the value at its first access.
		/// </summary>
		public bool DoInMemoryCalls
		{
			get
			{
				return _doInMemoryCalls;
			}
			set
			{
				_doInMemoryCalls = value;
			}
		}

		/// <summary>
		/// The first-access capture rule applies here as well. Sub-clients created before a change
		/// keep the old value.
		/// </summary>
		public bool IncludeTimestampIntoRequest
		{
			get
			{
				return _includeTimestampIntoRequest;
			}
			set
			{
				_includeTimestampIntoRequest = value;
			}
		}

		/// <summary>
		/// A Lazy field like this one backs each service property below. The field is assigned only
		/// in the constructor, so reading .Value never meets a null holder.
		/// </summary>
		private Lazy<VSphereManagementCoreClient> _vSphereManagement;
		/// <summary>
		/// used to import, update and remove vSphere server entries.
		/// </summary>
		public IVSphereManagementCoreClient VSphereManagement
		{
			// The first read creates the sub-client. If its constructor throws, the exception is
			// cached by the Lazy and is rethrown on every later read of this property.
			get
			{
				return _vSphereManagement.Value;
			}
		}

		private Lazy<UtilitiesManagementCoreClient> _utilitiesManagement;
		/// <summary>
		/// This service provides a set of utilities such as INI reader, Device Scanner and Determine Virtual Machine Type.
		/// </summary>
		public IUtilitiesManagementCoreClient UtilitiesManagement
		{
			get
			{
				return _utilitiesManagement.Value;
			}
		}

		private Lazy<ReplayEngineManagementCoreClient> _replayEngineManagement;
		/// <summary>
		/// used to create and destroy the interface with the SWSP driver and gathers all corresponding information.
		/// </summary>
		public IReplayEngineManagementCoreClient ReplayEngineManagement
		{
			get
			{
				return _replayEngineManagement.Value;
			}
		}

		private Lazy<DatabaseStorageManagementCoreClient> _databaseStorageManagement;
		/// <summary>
		/// This service handles all the interaction with the file system database.
		/// </summary>
		public IDatabaseStorageManagementCoreClient DatabaseStorageManagement
		{
			get
			{
				return _databaseStorageManagement.Value;
			}
		}

		private Lazy<CoreCallbackManagementCoreClient> _coreCallbackManagement;
		/// <summary>
		/// This service exposes all the methods that can be called from the core to the central management service.
		/// </summary>
		public ICoreCallbackManagementCoreClient CoreCallbackManagement
		{
			get
			{
				return _coreCallbackManagement.Value;
			}
		}

		private Lazy<ClustersManagementCoreClient> _clustersManagement;
		/// <summary>
		/// Methods used for creation and management of Clusters and Cluster migration.
		/// </summary>
		public IClustersManagementCoreClient ClustersManagement
		{
			get
			{
				return _clustersManagement.Value;
			}
		}

		private Lazy<TapeBackupManagementCoreClient> _tapeBackupManagement;
		/// <summary>
		/// The getter only returns the lazily created instance. It shares the single-creation and
		/// first-access flag capture behaviour of every other service property.
		/// </summary>
		public ITapeBackupManagementCoreClient TapeBackupManagement
		{
			get
			{
				return _tapeBackupManagement.Value;
			}
		}

		private Lazy<SnmpManagementCoreClient> _snmpManagement;
		public ISnmpManagementCoreClient SnmpManagement
		{
			get
			{
				return _snmpManagement.Value;
			}
		}

		private Lazy<ProtectedItemsManagementCoreClient> _protectedItemsManagement;
		/// <summary>
		/// used to create, delete and anaylse protected items. Also used to create and complete snapshots.
		/// </summary>
		public IProtectedItemsManagementCoreClient ProtectedItemsManagement
		{
			get
			{
				return _protectedItemsManagement.Value;
			}
		}

		private Lazy<EncryptionKeyManagementCoreClient> _encryptionKeyManagement;
		public IEncryptionKeyManagementCoreClient EncryptionKeyManagement
		{
			get
			{
				return _encryptionKeyManagement.Value;
			}
		}

		private Lazy<NightlyJobsManagementCoreClient> _nightlyJobsManagement;
		/// <summary>
		/// Service used to start a nightly job.
		/// </summary>
		public INightlyJobsManagementCoreClient NightlyJobsManagement
		{
			get
			{
				return _nightlyJobsManagement.Value;
			}
		}

		private Lazy<LogTruncationManagementCoreClient> _logTruncationManagement;
		/// <summary>
		/// Used to handle SQL Log Truncations
		/// </summary>
		public ILogTruncationManagementCoreClient LogTruncationManagement
		{
			get
			{
				return _logTruncationManagement.Value;
			}
		}

		private Lazy<EmailsManagementCoreClient> _emailsManagement;
		/// <summary>
		/// The Core Emails Management service provides tools for sending and scheduling notification emails.
		/// </summary>
		public IEmailsManagementCoreClient EmailsManagement
		{
			get
			{
				return _emailsManagement.Value;
			}
		}

		private Lazy<FileSearchManagementCoreClient> _fileSearchManagement;
		/// <summary>
		/// Service provides methods to search for files within Recovery points
		/// </summary>
		public IFileSearchManagementCoreClient FileSearchManagement
		{
			get
			{
				return _fileSearchManagement.Value;
			}
		}

		private Lazy<AutoReportManagementCoreClient> _autoReportManagement;
		/// <summary>
		/// This service groups all the post jobs related services
		/// </summary>
		public IAutoReportManagementCoreClient AutoReportManagement
		{
			get
			{
				return _autoReportManagement.Value;
			}
		}

		private Lazy<AmazonSeedingManagementCoreClient> _amazonSeedingManagement;
		public IAmazonSeedingManagementCoreClient AmazonSeedingManagement
		{
			get
			{
				return _amazonSeedingManagement.Value;
			}
		}

		private Lazy<StatusSummaryManagementCoreClient> _statusSummaryManagement;
		/// <summary>
		/// Gathers status update from different entities and summarizes them into top level entities and statuses.
		/// </summary>
		public IStatusSummaryManagementCoreClient StatusSummaryManagement
		{
			get
			{
				return _statusSummaryManagement.Value;
			}
		}

		private Lazy<TransferSchedulerManagementCoreClient> _transferSchedulerManagement;
		/// <summary>
		/// Service providing methods for controlling the scheduled log and volume transfers.
		/// </summary>
		public ITransferSchedulerManagementCoreClient TransferSchedulerManagement
		{
			get
			{
				return _transferSchedulerManagement.Value;
			}
		}

		private Lazy<TransferQueueManagementCoreClient> _transferQueueManagement;
		/// <summary>
		/// Service providing methods for controlling the transfer queue configuration, optimisation and progress.
		/// </summary>
		public ITransferQueueManagementCoreClient TransferQueueManagement
		{
			get
			{
				return _transferQueueManagement.Value;
			}
		}

		private Lazy<SyntheticManagementCoreClient> _syntheticManagement;
		/// <summary>
		/// Service providing methods for controlling the synthetic full and synthetic differental backup schedule configuration and progress.
		/// </summary>
		public ISyntheticManagementCoreClient SyntheticManagement
		{
			get
			{
				return _syntheticManagement.Value;
			}
		}

		private Lazy<SqlManagementCoreClient> _sqlManagement;
		public ISqlManagementCoreClient SqlManagement
		{
			get
			{
				return _sqlManagement.Value;
			}
		}

		private Lazy<CoreSettingsManagementCoreClient> _coreSettingsManagement;
		/// <summary>
		/// Provides methods for control of machine specific Replay.Core settings.
		/// </summary>
		public ICoreSettingsManagementCoreClient CoreSettingsManagement
		{
			get
			{
				return _coreSettingsManagement.Value;
			}
		}

		private Lazy<RollupManagementCoreClient> _rollupManagement;
		public IRollupManagementCoreClient RollupManagement
		{
			get
			{
				return _rollupManagement.Value;
			}
		}

		private Lazy<RollbackManagementCoreClient> _rollbackManagement;
		public IRollbackManagementCoreClient RollbackManagement
		{
			get
			{
				return _rollbackManagement.Value;
			}
		}

		private Lazy<RepositoryManagementCoreClient> _repositoryManagement;
		/// <summary>
		/// Service provides methods for managing the virtual disk built by the Core and managing the actions that could be taken on it.
		/// </summary>
		public IRepositoryManagementCoreClient RepositoryManagement
		{
			get
			{
				return _repositoryManagement.Value;
			}
		}

		private Lazy<ReportingManagementCoreClient> _reportingManagement;
		/// <summary>
		/// Service provides methods for enabling and managing the local reporting
		/// </summary>
		public IReportingManagementCoreClient ReportingManagement
		{
			get
			{
				return _reportingManagement.Value;
			}
		}

		private Lazy<ReplicationCommunicationCoreClient> _replicationCommunication;
		/// <summary>
		/// This service exposes all the methods for communication between replication server and replication agent.
		/// </summary>
		public IReplicationCommunicationCoreClient ReplicationCommunication
		{
			get
			{
				return _replicationCommunication.Value;
			}
		}

		private Lazy<ReplicationManagementCoreClient> _replicationManagement;
		/// <summary>
		/// This service exposes the methods fore managing the replication agent.
		/// </summary>
		public IReplicationManagementCoreClient ReplicationManagement
		{
			get
			{
				return _replicationManagement.Value;
			}
		}

		private Lazy<SeedDriveManagementCoreClient> _seedDriveManagement;
		/// <summary>
		/// Used for managing seed drives.
		/// </summary>
		public ISeedDriveManagementCoreClient SeedDriveManagement
		{
			get
			{
				return _seedDriveManagement.Value;
			}
		}

		private Lazy<RecoveryPointsManagementCoreClient> _recoveryPointsManagement;
		public IRecoveryPointsManagementCoreClient RecoveryPointsManagement
		{
			get
			{
				return _recoveryPointsManagement.Value;
			}
		}

		private Lazy<PushInstallCommunicationCoreClient> _pushInstallCommunication;
		public IPushInstallCommunicationCoreClient PushInstallCommunication
		{
			get
			{
				return _pushInstallCommunication.Value;
			}
		}

		private Lazy<PushInstallManagementCoreClient> _pushInstallManagement;
		public IPushInstallManagementCoreClient PushInstallManagement
		{
			get
			{
				return _pushInstallManagement.Value;
			}
		}

		private Lazy<OracleManagementCoreClient> _oracleManagement;
		public IOracleManagementCoreClient OracleManagement
		{
			get
			{
				return _oracleManagement.Value;
			}
		}

		private Lazy<OracleDatabaseRecoveryPointsManagementCoreClient> _oracleDatabaseRecoveryPointsManagement;
		public IOracleDatabaseRecoveryPointsManagementCoreClient OracleDatabaseRecoveryPointsManagement
		{
			get
			{
				return _oracleDatabaseRecoveryPointsManagement.Value;
			}
		}

		/// <summary>
		/// O3EPhantom is kept as it stands in the type names. The property follows the same lazy
		/// single-instance pattern as the others.
		/// </summary>
		private Lazy<O3EPhantomManagementCoreClient> _o3EPhantomManagement;
		public IO3EPhantomManagementCoreClient O3EPhantomManagement
		{
			get
			{
				return _o3EPhantomManagement.Value;
			}
		}

		private Lazy<O3EPhantomServerManagementCoreClient> _o3EPhantomServerManagement;
		public IO3EPhantomServerManagementCoreClient O3EPhantomServerManagement
		{
			get
			{
				return _o3EPhantomServerManagement.Value;
			}
		}

		private Lazy<O3EPhantomDeploymentManagementCoreClient> _o3EPhantomDeploymentManagement;
		public IO3EPhantomDeploymentManagementCoreClient O3EPhantomDeploymentManagement
		{
			get
			{
				return _o3EPhantomDeploymentManagement.Value;
			}
		}

		private Lazy<O3EPhantomAgentMigrationManagementCoreClient> _o3EPhantomAgentMigrationManagement;
		public IO3EPhantomAgentMigrationManagementCoreClient O3EPhantomAgentMigrationManagement
		{
			get
			{
				return _o3EPhantomAgentMigrationManagement.Value;
			}
		}

		private Lazy<RemoteMountManagementCoreClient> _remoteMountManagement;
		/// <summary>
		/// Methods used for manage remote mounts.
		/// </summary>
		public IRemoteMountManagementCoreClient RemoteMountManagement
		{
			get
			{
				return _remoteMountManagement.Value;
			}
		}

		private Lazy<LocalMountManagementCoreClient> _localMountManagement;
		/// <summary>
		/// Methods used for manage local mounts.
		/// </summary>
		public ILocalMountManagementCoreClient LocalMountManagement
		{
			get
			{
				return _localMountManagement.Value;
			}
		}

		private Lazy<MailboxRestoreManagementCoreClient> _mailboxRestoreManagement;
		public IMailboxRestoreManagementCoreClient MailboxRestoreManagement
		{
			get
			{
				return _mailboxRestoreManagement.Value;
			}
		}

		private Lazy<LoggingManagementCoreClient> _loggingManagement;
		/// <summary>
		/// Service provides methods for storing logs
		/// </summary>
		public ILoggingManagementCoreClient LoggingManagement
		{
			get
			{
				return _loggingManagement.Value;
			}
		}

		private Lazy<FoglightManagementCoreClient> _foglightManagement;
		/// <summary>
		/// Service reports status monitoring information to Foglight.
		/// </summary>
		public IFoglightManagementCoreClient FoglightManagement
		{
			get
			{
				return _foglightManagement.Value;
			}
		}

		private Lazy<FeatureTogglesManagementCoreClient> _featureTogglesManagement;
		/// <summary>
		/// Used for setting the value of feature toggles.
		/// </summary>
		public IFeatureTogglesManagementCoreClient FeatureTogglesManagement
		{
			get
			{
				return _featureTogglesManagement.Value;
			}
		}

		private Lazy<ExchangeManagementCoreClient> _exchangeManagement;
		public IExchangeManagementCoreClient ExchangeManagement
		{
			get
			{
				return _exchangeManagement.Value;
			}
		}

		private Lazy<CoreDiagnosticsManagementCoreClient> _coreDiagnosticsManagement;
		public ICoreDiagnosticsManagementCoreClient CoreDiagnosticsManagement
		{
			get
			{
				return _coreDiagnosticsManagement.Value;
			}
		}

		private Lazy<DashboardReportsManagementCoreClient> _dashboardReportsManagement;
		/// <summary>
		/// Communication contract to provide asynchronously requested dashboard reports.
		/// </summary>
		public IDashboardReportsManagementCoreClient DashboardReportsManagement
		{
			get
			{
				return _dashboardReportsManagement.Value;
			}
		}

		private Lazy<BackgroundJobManagementCoreClient> _backgroundJobManagement;
		/// <summary>
		/// Service contract for managing background jobs.
		/// </summary>
		public IBackgroundJobManagementCoreClient BackgroundJobManagement
		{
			get
			{
				return _backgroundJobManagement.Value;
			}
		}

		private Lazy<AutoUpdateManagementCoreClient> _autoUpdateManagement;
		public IAutoUpdateManagementCoreClient AutoUpdateManagement
		{
			get
			{
				return _autoUpdateManagement.Value;
			}
		}

		private Lazy<CoreMetadataManagementCoreClient> _coreMetadataManagement;
		/// <summary>
		/// Provides methods for managing device metadata.
		/// </summary>
		public ICoreMetadataManagementCoreClient CoreMetadataManagement
		{
			get
			{
				return _coreMetadataManagement.Value;
			}
		}

		private Lazy<LicenseManagementCoreClient> _licenseManagement;
		/// <summary>
		/// Service used to check the core license information.
		/// </summary>
		public ILicenseManagementCoreClient LicenseManagement
		{
			get
			{
				return _licenseManagement.Value;
			}
		}

		private Lazy<HyperVManagementCoreClient> _hyperVManagement;
		/// <summary>
		/// Service contract for managing a HyperV cluster
		/// </summary>
		public IHyperVManagementCoreClient HyperVManagement
		{
			get
			{
				return _hyperVManagement.Value;
			}
		}

		private Lazy<ExportQueueManagementCoreClient> _exportQueueManagement;
		public IExportQueueManagementCoreClient ExportQueueManagement
		{
			get
			{
				return _exportQueueManagement.Value;
			}
		}

		private Lazy<ExportSchedulerManagementCoreClient> _exportSchedulerManagement;
		public IExportSchedulerManagementCoreClient ExportSchedulerManagement
		{
			get
			{
				return _exportSchedulerManagement.Value;
			}
		}

		private Lazy<EventsManagementCoreClient> _eventsManagement;
		public IEventsManagementCoreClient EventsManagement
		{
			get
			{
				return _eventsManagement.Value;
			}
		}

		private Lazy<DvmPerformanceLoggingManagementCoreClient> _dvmPerformanceLoggingManagement;
		public IDvmPerformanceLoggingManagementCoreClient DvmPerformanceLoggingManagement
		{
			get
			{
				return _dvmPerformanceLoggingManagement.Value;
			}
		}

		private Lazy<CredentialsVaultManagementCoreClient> _credentialsVaultManagement;
		/// <summary>
		/// Manages credentials written to the Core.
		/// </summary>
		public ICredentialsVaultManagementCoreClient CredentialsVaultManagement
		{
			get
			{
				return _credentialsVaultManagement.Value;
			}
		}

		private Lazy<CoreBackupRestoreManagementCoreClient> _coreBackupRestoreManagement;
		public ICoreBackupRestoreManagementCoreClient CoreBackupRestoreManagement
		{
			get
			{
				return _coreBackupRestoreManagement.Value;
			}
		}

		private Lazy<CloudManagementCoreClient> _cloudManagement;
		/// <summary>
		/// This service provides methods for managing the monitoring of management console.
		/// </summary>
		public ICloudManagementCoreClient CloudManagement
		{
			get
			{
				return _cloudManagement.Value;
			}
		}

		private Lazy<AzureManagementCoreClient> _azureManagement;
		/// <summary>
		/// This service provides methods for setting up azure support.
		/// </summary>
		public IAzureManagementCoreClient AzureManagement
		{
			get
			{
				return _azureManagement.Value;
			}
		}

		private Lazy<CloudCommunicationManagementCoreClient> _cloudCommunicationManagement;
		public ICloudCommunicationManagementCoreClient CloudCommunicationManagement
		{
			get
			{
				return _cloudCommunicationManagement.Value;
			}
		}

		private Lazy<BootCdBuilderManagementCoreClient> _bootCdBuilderManagement;
		/// <summary>
		/// Methods used for manage ISO builds to trigger iso build
		/// </summary>
		public IBootCdBuilderManagementCoreClient BootCdBuilderManagement
		{
			get
			{
				return _bootCdBuilderManagement.Value;
			}
		}

		private Lazy<IsoDatabaseManagementCoreClient> _isoDatabaseManagement;
		/// <summary>
		/// Methods used for manage ISO database.
		/// </summary>
		public IIsoDatabaseManagementCoreClient IsoDatabaseManagement
		{
			get
			{
				return _isoDatabaseManagement.Value;
			}
		}

		private Lazy<BackupManagementCoreClient> _backupManagement;
		/// <summary>
		/// Service allowing core backup and core restore operations.
		/// </summary>
		public IBackupManagementCoreClient BackupManagement
		{
			get
			{
				return _backupManagement.Value;
			}
		}

		private Lazy<BackupRepositoryManagementCoreClient> _backupRepositoryManagement;
		/// <summary>
		/// Service allowing core backup operations.
		/// </summary>
		public IBackupRepositoryManagementCoreClient BackupRepositoryManagement
		{
			get
			{
				return _backupRepositoryManagement.Value;
			}
		}

		private Lazy<ApplianceManagementCoreClient> _applianceManagement;
		/// <summary>
		/// Service providing methods for management services specific to appliances.
		/// </summary>
		public IApplianceManagementCoreClient ApplianceManagement
		{
			get
			{
				return _applianceManagement.Value;
			}
		}

		private Lazy<FtbuApplianceManagementCoreClient> _ftbuApplianceManagement;
		/// <summary>
		/// Service providing methods for management services specific to appliances.
		/// </summary>
		public IFtbuApplianceManagementCoreClient FtbuApplianceManagement
		{
			get
			{
				return _ftbuApplianceManagement.Value;
			}
		}

		private Lazy<VirtualApplianceManagementCoreClient> _virtualApplianceManagement;
		/// <summary>
		/// Service providing methods for management services specific to virtual appliances.
		/// </summary>
		public IVirtualApplianceManagementCoreClient VirtualApplianceManagement
		{
			get
			{
				return _virtualApplianceManagement.Value;
			}
		}

		private Lazy<AgentsManagementCoreClient> _agentsManagement;
		/// <summary>
		/// Service allowing agent related operations.
		/// </summary>
		public IAgentsManagementCoreClient AgentsManagement
		{
			get
			{
				return _agentsManagement.Value;
			}
		}

		private Lazy<AgentDiagnosticsManagementCoreClient> _agentDiagnosticsManagement;
		public IAgentDiagnosticsManagementCoreClient AgentDiagnosticsManagement
		{
			get
			{
				return _agentDiagnosticsManagement.Value;
			}
		}

		private Lazy<AgentsGroupsManagementCoreClient> _agentsGroupsManagement;
		/// <summary>
		/// Service allowing agent groups related operations.
		/// </summary>
		public IAgentsGroupsManagementCoreClient AgentsGroupsManagement
		{
			get
			{
				return _agentsGroupsManagement.Value;
			}
		}

		private Lazy<ApplicationIdManagementCoreClient> _applicationIdManagement;
		/// <summary>
		/// Service providing methods for returning application ID's to the management console.
		/// </summary>
		public IApplicationIdManagementCoreClient ApplicationIdManagement
		{
			get
			{
				return _applicationIdManagement.Value;
			}
		}

		private Lazy<NetworkScannerManagementCoreClient> _networkScannerManagement;
		public INetworkScannerManagementCoreClient NetworkScannerManagement
		{
			get
			{
				return _networkScannerManagement.Value;
			}
		}

		private Lazy<VddkApiManagementCoreClient> _vddkApiManagement;
		public IVddkApiManagementCoreClient VddkApiManagement
		{
			get
			{
				return _vddkApiManagement.Value;
			}
		}

		private Lazy<VirtualDiskManagementCoreClient> _virtualDiskManagement;
		public IVirtualDiskManagementCoreClient VirtualDiskManagement
		{
			get
			{
				return _virtualDiskManagement.Value;
			}
		}

		private Lazy<HyperVAgentManagementCoreClient> _hyperVAgentManagement;
		/// <summary>
		/// Service contract for managing a HyperV agent
		/// </summary>
		public IHyperVAgentManagementCoreClient HyperVAgentManagement
		{
			get
			{
				return _hyperVAgentManagement.Value;
			}
		}

		private Lazy<OperatingSystemManagementCoreClient> _operatingSystemManagement;
		public IOperatingSystemManagementCoreClient OperatingSystemManagement
		{
			get
			{
				return _operatingSystemManagement.Value;
			}
		}

		private Lazy<DiagnosticsManagementCoreClient> _diagnosticsManagement;
		/// <summary>
		/// Service providing methods for diagnostic purposes.
		/// </summary>
		public IDiagnosticsManagementCoreClient DiagnosticsManagement
		{
			get
			{
				return _diagnosticsManagement.Value;
			}
		}

		private Lazy<ServiceHostManagementCoreClient> _serviceHostManagement;
		public IServiceHostManagementCoreClient ServiceHostManagement
		{
			get
			{
				return _serviceHostManagement.Value;
			}
		}

		private Lazy<LocalizationManagementCoreClient> _localizationManagement;
		/// <summary>
		/// Service provides operations for managing localization data.
		/// </summary>
		public ILocalizationManagementCoreClient LocalizationManagement
		{
			get
			{
				return _localizationManagement.Value;
			}
		}

		private Lazy<WhiteLabelingManagementCoreClient> _whiteLabelingManagement;
		/// <summary>
		/// Service provides methods for white labeling.
		/// </summary>
		public IWhiteLabelingManagementCoreClient WhiteLabelingManagement
		{
			get
			{
				return _whiteLabelingManagement.Value;
			}
		}
		#endregion Properties

		#region Methods
		#region CommunicationAspects
		#region ICertificate
		/// <summary>
		/// The collection is created on first use and shared. Certificates added here go to the
		/// single collection that every caller of ClientCertificates receives.
		/// </summary>
		private Lazy<X509Certificate2Collection> _clientCertificates;
		/// <summary>
		/// This always returns the same collection instance. Callers may add to it or remove from
		/// it directly, not only through AddClientCertificate.
		/// </summary>
		public X509Certificate2Collection ClientCertificates
		{
			get
			{
				// Reading this property triggers creation of the collection on first access. The
				// collection is created empty.
				return _clientCertificates.Value;
			}
		}

		/// <summary>
		/// Adds a certificate that the client must use in the TLS/SSL security negotiation.
		/// </summary>
		/// <param name="certificate"></param>
		public void AddClientCertificate(X509Certificate2 certificate)
		{
			// The certificate is appended to the shared collection, so every later user of
			// ClientCertificates sees it. The shown code performs no null check and no duplicate
			// check.
			ClientCertificates.Add(certificate);
		}
		#endregion ICertificate
		#region IClientAuthentication

		/// <summary>
		/// sets the credentials that the client will use to authenticate
		/// the current logged credential will be used
		/// </summary>
		public void UseDefaultCredentials()
		{
			// DefaultCredentials stands for the security context of the running process or thread
			// at the time a request is authenticated. It holds no fixed user name or password.
			InternalCredentials = CredentialCache.DefaultCredentials;
		}

		/// <summary>
		/// sets the specified credentials to authenticate
		/// </summary>
		/// <param name="credential"></param>
		public void UseSpecificCredentials(ICredentials credential)
		{
			// The reference is stored as given, with no copy and no validation. Passing null has
			// the same effect as UseNoCredentials.
			InternalCredentials = credential;
		}

		/// <summary>
		/// the client will not use any credential to authenticate
		/// </summary>
		public void UseNoCredentials()
		{
			// After this call InternalCredentials is null. A later call to UseDefaultCredentials
			// or UseSpecificCredentials replaces it.
			InternalCredentials = null;
		}

		#endregion IClientAuthentication
		#endregion CommunicationAspects
		#endregion Methods
	}
}

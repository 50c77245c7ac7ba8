/*
 * Creates one client object per agent address, holding that address, two request flags and the
 * authentication settings, and hands out one sub-client per management area. Each sub-client sits
 * in a thread-safe Lazy, so it is built only on the first read of its property, and every later
 * read returns that same instance. Each sub-client is built with the address, this instance and
 * the values of DoInMemoryCalls and IncludeTimestampIntoRequest at that moment. Set those flags
 * before the first sub-client property is read. Credentials and client certificates are set
 * through methods and properties on this same object.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Replay.Core.Client;
using WCFClientBase;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Apart from the Lazy wrappers, nothing here is synchronized: the flag, timeout and credential
    /// setters are plain writes that other threads may see at any point.
    /// </summary>
    public class AgentClient : IAgentClient
    {
        /// <summary>
        /// Assigned only in the constructor and read by every sub-client factory, so all
        /// sub-clients share the same address.
        /// </summary>
        private Uri _uri;
        /// <summary>
        /// Backing field for DoInMemoryCalls, default false. It is read only when a sub-client is
        /// first created, so a sub-client is given the value current at that moment.
        /// </summary>
        private bool _doInMemoryCalls;
        /// <summary>
        /// Backing field for IncludeTimestampIntoRequest, default false. Like the field above, it
        /// is read only when each sub-client is created.
        /// </summary>
        private bool _includeTimestampIntoRequest;

        /// <summary>
        /// No sub-client exists until its property is read. A sub-client that is never read is
        /// never constructed.
        /// </summary>
        private Lazy<SqlManagementAgentClient> _sqlManagement;
        private Lazy<ShadowCopyManagementAgentClient> _shadowCopyManagement;
        private Lazy<TransferManagementAgentClient> _transferManagement;
        private Lazy<CloudTransferManagementAgentClient> _cloudTransferManagement;
        private Lazy<TransferManagementDirectToTargetAgentClient> _transferManagementDirectToTarget;
        private Lazy<TransferManagementSelfBackupAgentClient> _transferManagementSelfBackup;
        private Lazy<AgentSettingsManagementAgentClient> _agentSettingsManagement;
        private Lazy<AgentServiceHostManagementAgentClient> _agentServiceHostManagement;
        private Lazy<AgentMetadataManagementAgentClient> _agentMetadataManagement;
        private Lazy<RrcRollbackManagementAgentClient> _rrcRollbackManagement;
        private Lazy<RollbackManagementAgentClient> _rollbackManagement;
        private Lazy<PowerShellManagementAgentClient> _powerShellManagement;
        private Lazy<AgentPairManagementAgentClient> _agentPairManagement;
        private Lazy<OracleManagementAgentClient> _oracleManagement;
        private Lazy<HyperVManagementAgentClient> _hyperVManagement;
        private Lazy<HyperVTransferManagementAgentClient> _hyperVTransferManagement;
        private Lazy<HyperVCloudTransferManagementAgentClient> _hyperVCloudTransferManagement;
        private Lazy<HyperVTransferManagementDirectToTargetAgentClient> _hyperVTransferManagementDirectToTarget;
        private Lazy<HyperVAgentSettingsManagementAgentClient> _hyperVAgentSettingsManagement;
        private Lazy<HyperVRollbackManagementAgentClient> _hyperVRollbackManagement;
        private Lazy<HyperVPairManagementAgentClient> _hyperVPairManagement;
        private Lazy<HyperVProtectionManagementAgentClient> _hyperVProtectionManagement;
        private Lazy<HyperVMachineMetadataManagementAgentClient> _hyperVMachineMetadataManagement;
        private Lazy<HyperVServerMetadataManagementAgentClient> _hyperVServerMetadataManagement;
        private Lazy<ExchangeManagementAgentClient> _exchangeManagement;
        private Lazy<ExchangeServerManagementAgentClient> _exchangeServerManagement;
        private Lazy<DriverChangeLogsManagementAgentClient> _driverChangeLogsManagement;
        private Lazy<ApplicationIdManagementAgentClient> _applicationIdManagement;
        private Lazy<NetworkScannerManagementCoreClient> _networkScannerManagement;
        private Lazy<VddkApiManagementCoreClient> _vddkApiManagement;
        private Lazy<VirtualDiskManagementCoreClient> _virtualDiskManagement;
        private Lazy<HyperVAgentManagementCoreClient> _hyperVAgentManagement;
        private Lazy<OperatingSystemManagementCoreClient> _operatingSystemManagement;
        private Lazy<DiagnosticsManagementCoreClient> _diagnosticsManagement;
        private Lazy<ServiceHostManagementCoreClient> _serviceHostManagement;
        private Lazy<WhiteLabelingManagementCoreClient> _whiteLabelingManagement;

        /// <summary>
        /// No check is made on uri: a null value is stored as it is and passed on only when a
        /// sub-client is created.
        /// </summary>
        public AgentClient(Uri uri)
        {
            _uri = uri;

            // TimeoutSettings gets a default instance here, so it is non-null unless a caller
            // assigns null later. It is set before any sub-client can exist, since sub-clients are
            // built only on first property access.
            this.TimeoutSettings = new ClientTimeoutSettings();

            // The second argument, true, selects LazyThreadSafetyMode.ExecutionAndPublication: if
            // several threads read a property at once, the factory runs once and all of them get
            // the same sub-client. If the factory throws, Lazy caches that exception and rethrows
            // it on later reads, so a failed construction is not retried. The lambdas read the two
            // flags when they run, not when they are written here. For example, new
            // AgentClient(u), then DoInMemoryCalls = true, then reading SqlManagement passes true.
            // Reading SqlManagement before setting the flag passes false.
            _sqlManagement = new Lazy<SqlManagementAgentClient>(() => new SqlManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _shadowCopyManagement = new Lazy<ShadowCopyManagementAgentClient>(() => new ShadowCopyManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _transferManagement = new Lazy<TransferManagementAgentClient>(() => new TransferManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _cloudTransferManagement = new Lazy<CloudTransferManagementAgentClient>(() => new CloudTransferManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _transferManagementDirectToTarget = new Lazy<TransferManagementDirectToTargetAgentClient>(() => new TransferManagementDirectToTargetAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _transferManagementSelfBackup = new Lazy<TransferManagementSelfBackupAgentClient>(() => new TransferManagementSelfBackupAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _agentSettingsManagement = new Lazy<AgentSettingsManagementAgentClient>(() => new AgentSettingsManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _agentServiceHostManagement = new Lazy<AgentServiceHostManagementAgentClient>(() => new AgentServiceHostManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _agentMetadataManagement = new Lazy<AgentMetadataManagementAgentClient>(() => new AgentMetadataManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _rrcRollbackManagement = new Lazy<RrcRollbackManagementAgentClient>(() => new RrcRollbackManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _rollbackManagement = new Lazy<RollbackManagementAgentClient>(() => new RollbackManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _powerShellManagement = new Lazy<PowerShellManagementAgentClient>(() => new PowerShellManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _agentPairManagement = new Lazy<AgentPairManagementAgentClient>(() => new AgentPairManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _oracleManagement = new Lazy<OracleManagementAgentClient>(() => new OracleManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVManagement = new Lazy<HyperVManagementAgentClient>(() => new HyperVManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVTransferManagement = new Lazy<HyperVTransferManagementAgentClient>(() => new HyperVTransferManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVCloudTransferManagement = new Lazy<HyperVCloudTransferManagementAgentClient>(() => new HyperVCloudTransferManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVTransferManagementDirectToTarget = new Lazy<HyperVTransferManagementDirectToTargetAgentClient>(() => new HyperVTransferManagementDirectToTargetAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVAgentSettingsManagement = new Lazy<HyperVAgentSettingsManagementAgentClient>(() => new HyperVAgentSettingsManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVRollbackManagement = new Lazy<HyperVRollbackManagementAgentClient>(() => new HyperVRollbackManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVPairManagement = new Lazy<HyperVPairManagementAgentClient>(() => new HyperVPairManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVProtectionManagement = new Lazy<HyperVProtectionManagementAgentClient>(() => new HyperVProtectionManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVMachineMetadataManagement = new Lazy<HyperVMachineMetadataManagementAgentClient>(() => new HyperVMachineMetadataManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVServerMetadataManagement = new Lazy<HyperVServerMetadataManagementAgentClient>(() => new HyperVServerMetadataManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _exchangeManagement = new Lazy<ExchangeManagementAgentClient>(() => new ExchangeManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _exchangeServerManagement = new Lazy<ExchangeServerManagementAgentClient>(() => new ExchangeServerManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _driverChangeLogsManagement = new Lazy<DriverChangeLogsManagementAgentClient>(() => new DriverChangeLogsManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _applicationIdManagement = new Lazy<ApplicationIdManagementAgentClient>(() => new ApplicationIdManagementAgentClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            // From here on the constructed types are CoreClient classes. They take the same four
            // arguments and are cached the same way as the agent clients above.
            _networkScannerManagement = new Lazy<NetworkScannerManagementCoreClient>(() => new NetworkScannerManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _vddkApiManagement = new Lazy<VddkApiManagementCoreClient>(() => new VddkApiManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _virtualDiskManagement = new Lazy<VirtualDiskManagementCoreClient>(() => new VirtualDiskManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _hyperVAgentManagement = new Lazy<HyperVAgentManagementCoreClient>(() => new HyperVAgentManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _operatingSystemManagement = new Lazy<OperatingSystemManagementCoreClient>(() => new OperatingSystemManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _diagnosticsManagement = new Lazy<DiagnosticsManagementCoreClient>(() => new DiagnosticsManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _serviceHostManagement = new Lazy<ServiceHostManagementCoreClient>(() => new ServiceHostManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);
            _whiteLabelingManagement = new Lazy<WhiteLabelingManagementCoreClient>(() => new WhiteLabelingManagementCoreClient(this, _uri, this.DoInMemoryCalls, this.IncludeTimestampIntoRequest), true);

            // The certificate collection is lazy too and starts empty. It is created on the first
            // read of ClientCertificates or on the first AddClientCertificate call.
            _clientCertificates = new Lazy<X509Certificate2Collection>(() => new X509Certificate2Collection(), true);
        }
        
        /// <summary>
        /// CustomCredentials, GetAlternateCredentials and CertificateValidationCallback are
        /// settable properties with null defaults. Nothing in this class reads them, so their
        /// effect depends on whatever code reads them from this object.
        /// </summary>
        public NetworkCredential CustomCredentials { get; set; }
        public Func<Uri, NetworkCredential> GetAlternateCredentials { get; set; }
        public RemoteCertificateValidationCallback CertificateValidationCallback { get; set; }
        /// <summary>
        /// Changed only through UseDefaultCredentials, UseSpecificCredentials and UseNoCredentials.
        /// It starts null, which is the same state UseNoCredentials restores.
        /// </summary>
        public ICredentials InternalCredentials { get; private set; }
        /// <summary>
        /// Has a public setter, so a caller can replace the default instance created in the
        /// constructor.
        /// </summary>
        public ClientTimeoutSettings TimeoutSettings { get; set; }

        /// <summary>
        /// Read-only: the address cannot change after construction, which keeps every sub-client on
        /// the same agent.
        /// </summary>
        public Uri Uri { get { return _uri; } }
        /// <summary>
        /// Setting this after a sub-client property has been read does not change the argument that
        /// sub-client got at construction. Only sub-clients created later receive the new value.
        /// </summary>
        public bool DoInMemoryCalls
        {
            get { return _doInMemoryCalls; }
            set { _doInMemoryCalls = value; }
        }
        /// <summary>
        /// Has the same timing rule as DoInMemoryCalls: only sub-clients created after the
        /// assignment are constructed with the new value.
        /// </summary>
        public bool IncludeTimestampIntoRequest
        {
            get { return _includeTimestampIntoRequest; }
            set { _includeTimestampIntoRequest = value; }
        }

        /// <summary>
        /// Each getter forces its Lazy, creating the sub-client on the first read and returning
        /// that instance afterwards. A construction failure surfaces here as an exception from
        /// Value.
        /// </summary>
        public ISqlManagementAgentClient SqlManagement { get { return _sqlManagement.Value; } }
        public IShadowCopyManagementAgentClient ShadowCopyManagement { get { return _shadowCopyManagement.Value; } }
        public ITransferManagementAgentClient TransferManagement { get { return _transferManagement.Value; } }
        public ICloudTransferManagementAgentClient CloudTransferManagement { get { return _cloudTransferManagement.Value; } }
        public ITransferManagementDirectToTargetAgentClient TransferManagementDirectToTarget { get { return _transferManagementDirectToTarget.Value; } }
        public ITransferManagementSelfBackupAgentClient TransferManagementSelfBackup { get { return _transferManagementSelfBackup.Value; } }
        public IAgentSettingsManagementAgentClient AgentSettingsManagement { get { return _agentSettingsManagement.Value; } }
        public IAgentServiceHostManagementAgentClient AgentServiceHostManagement { get { return _agentServiceHostManagement.Value; } }
        public IAgentMetadataManagementAgentClient AgentMetadataManagement { get { return _agentMetadataManagement.Value; } }
        public IRrcRollbackManagementAgentClient RrcRollbackManagement { get { return _rrcRollbackManagement.Value; } }
        public IRollbackManagementAgentClient RollbackManagement { get { return _rollbackManagement.Value; } }
        public IPowerShellManagementAgentClient PowerShellManagement { get { return _powerShellManagement.Value; } }
        public IAgentPairManagementAgentClient AgentPairManagement { get { return _agentPairManagement.Value; } }
        public IOracleManagementAgentClient OracleManagement { get { return _oracleManagement.Value; } }
        public IHyperVManagementAgentClient HyperVManagement { get { return _hyperVManagement.Value; } }
        public IHyperVTransferManagementAgentClient HyperVTransferManagement { get { return _hyperVTransferManagement.Value; } }
        public IHyperVCloudTransferManagementAgentClient HyperVCloudTransferManagement { get { return _hyperVCloudTransferManagement.Value; } }
        public IHyperVTransferManagementDirectToTargetAgentClient HyperVTransferManagementDirectToTarget { get { return _hyperVTransferManagementDirectToTarget.Value; } }
        public IHyperVAgentSettingsManagementAgentClient HyperVAgentSettingsManagement { get { return _hyperVAgentSettingsManagement.Value; } }
        public IHyperVRollbackManagementAgentClient HyperVRollbackManagement { get { return _hyperVRollbackManagement.Value; } }
        public IHyperVPairManagementAgentClient HyperVPairManagement { get { return _hyperVPairManagement.Value; } }
        public IHyperVProtectionManagementAgentClient HyperVProtectionManagement { get { return _hyperVProtectionManagement.Value; } }
        public IHyperVMachineMetadataManagementAgentClient HyperVMachineMetadataManagement { get { return _hyperVMachineMetadataManagement.Value; } }
        public IHyperVServerMetadataManagementAgentClient HyperVServerMetadataManagement { get { return _hyperVServerMetadataManagement.Value; } }
        public IExchangeManagementAgentClient ExchangeManagement { get { return _exchangeManagement.Value; } }
        public IExchangeServerManagementAgentClient ExchangeServerManagement { get { return _exchangeServerManagement.Value; } }
        public IDriverChangeLogsManagementAgentClient DriverChangeLogsManagement { get { return _driverChangeLogsManagement.Value; } }
        public IApplicationIdManagementAgentClient ApplicationIdManagement { get { return _applicationIdManagement.Value; } }
        /// <summary>
        /// Here the declared interface differs from the field's CoreClient type. The return
        /// compiles only because NetworkScannerManagementCoreClient implements
        /// INetworkScannerManagementAgentClient, and the same holds for the seven properties below.
        /// </summary>
        public INetworkScannerManagementAgentClient NetworkScannerManagement { get { return _networkScannerManagement.Value; } }
        public IVddkApiManagementAgentClient VddkApiManagement { get { return _vddkApiManagement.Value; } }
        public IVirtualDiskManagementAgentClient VirtualDiskManagement { get { return _virtualDiskManagement.Value; } }
        public IHyperVAgentManagementAgentClient HyperVAgentManagement { get { return _hyperVAgentManagement.Value; } }
        public IOperatingSystemManagementAgentClient OperatingSystemManagement { get { return _operatingSystemManagement.Value; } }
        public IDiagnosticsManagementAgentClient DiagnosticsManagement { get { return _diagnosticsManagement.Value; } }
        public IServiceHostManagementAgentClient ServiceHostManagement { get { return _serviceHostManagement.Value; } }
        public IWhiteLabelingManagementAgentClient WhiteLabelingManagement { get { return _whiteLabelingManagement.Value; } }
        
        #region Client certificates

        /// <summary>
        /// Creates the collection if needed and returns the same instance each time. Callers can
        /// therefore change it directly as well as through AddClientCertificate.
        /// </summary>
        public X509Certificate2Collection ClientCertificates { get { return _clientCertificates.Value; } }

        /// <summary>
        /// Declared here but assigned in the constructor; the order of field declarations in C#
        /// does not affect that.
        /// </summary>
        private Lazy<X509Certificate2Collection> _clientCertificates;

        /// <summary>
        /// Goes through ClientCertificates, so the collection is created on first use. Certificates
        /// are appended in call order, and this method makes no duplicate check of its own.
        /// </summary>
        public void AddClientCertificate(X509Certificate2 certificate)
        {
            this.ClientCertificates.Add(certificate);
        }

        #endregion

        #region Credentials

        /// <summary>
        /// Configure the client to use default network credentials.
        /// </summary>
        public void UseDefaultCredentials()
        {
            // CredentialCache.DefaultCredentials stands for the security context the process runs
            // under. It replaces any earlier choice made through the other two methods.
            this.InternalCredentials = CredentialCache.DefaultCredentials;
        }

        /// <summary>
        /// Configure the client to use the specific network credentials.
        /// </summary>
        public void UseSpecificCredentials(ICredentials credential)
        {
            // The argument is stored as given, with no null check, so passing null has the same
            // effect as UseNoCredentials.
            this.InternalCredentials = credential;
        }

        /// <summary>
        /// Configure the client to use no network credentials.
        /// </summary>
        public void UseNoCredentials()
        {
            // Clears only InternalCredentials: CustomCredentials and GetAlternateCredentials are
            // separate properties and are left unchanged.
            this.InternalCredentials = null;
        }

        #endregion
    }
}

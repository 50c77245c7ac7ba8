namespace Replay.ServiceHost.Implementation.Certificates
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;

    using Replay.Common.Contracts;
    using Replay.Logging;
    using Replay.ServiceHost.Contracts.Certificates;
    using Replay.ServiceHost.Contracts.Configuration;
    using Replay.ServiceHost.Contracts.Services;
    using Replay.ServiceHost.Implementation.Cryptography;
    using Replay.ServiceHost.Implementation.Services;

    /// <summary>
    /// Certificate management service
    /// </summary>
    public class CertificateService : ConfigurableService<CertificateConfiguration>, ICertificateService, IBackupableService
    {
        #region constants

        /// <summary>
        /// Key length for the self-signed certificates
        /// </summary>
        public const int KeyBitLength = 4096;

        /// <summary>
        /// Certificate expiration duration in years
        /// </summary>
        public const int CertificateDuration = 10;

        /// <summary>
        /// Cloud Certificate expiration duration in years
        /// </summary>
        public const int CloudCertificateDuration = 5;

        /// <summary>
        /// Certificate configuration value name for registry
        /// </summary>
        public const string CertificateConfigurationName = "CertificateService";

        /// <summary>
        /// Certificate name that is used for Cloud certificates
        /// </summary>
        private const string CloudCertificateName = "RapidRecoveryPortalCertificate";

        /// <summary>
        /// Localhost name
        /// </summary>
        private const string Localhost = "localhost";

        #endregion

        #region variables

        /// <summary>
        /// The instance of the logger
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Certificate Crypto API methods
        /// </summary>
        private readonly ICryptoApiMethods _cryptoApiMethods;

        /// <summary>
        /// Client certificate secret key
        /// </summary>
        private readonly string _clientCertificateName;

        /// <summary>
        /// Server certificate secret key
        /// </summary>
        private readonly string _serverCertificateName;

        /// <summary>
        /// The certificate MY store name
        /// </summary>
        private readonly string _certificateStoreName;

        /// <summary>
        /// The thumbprint -> storename cache
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _cacheThumbprintStore;

        /// <summary>
        /// The cache of App Recovery certificates
        /// </summary>
        /// <remarks>
        /// Note that this cache is not threadsafe and must be synchronized manually
        /// </remarks>
        private readonly CertificateCacheCollection _apprecoveryCertificatesCache;

        /// <summary>
        /// The cache of verified certificates
        /// </summary>
        /// <remarks>
        /// This cache is used to hold a certificate after it has been checked for validity with the certificate verification API
        /// and helps prevent an expensive call to the API.
        /// Note that this cache is not threadsafe and must be synchronized manually
        /// </remarks>
        private readonly CertificateCacheCollection _verifiedCertificatesCache;

        /// <summary>
        /// A timer that will periodically purge certificates from the verified cache so they will get periodically rerun through the
        /// verification routine.
        /// </summary>
        private Timer _updateVerifiedCacheTimer;

        /// <summary>
        /// Implementation of certificate classes.
        /// </summary>
        private readonly MonoCertificateStorage _certificateStorage = new MonoCertificateStorage();

        /// <summary>
        /// syncronizer for configuration changes from different threads
        /// </summary>
        private ReaderWriterLockSlim _configurationReaderWriterLock = new ReaderWriterLockSlim();

        /// <summary>
        /// syncronizer for modifying client certificates from different threads
        /// </summary>
        private static readonly object _clientCertLock = new object();

        /// <summary>
        /// syncronizer for modifying server certificates from different threads
        /// </summary>
        private static readonly object _serverCertLock = new object();

        #endregion variables


        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateService"/> class.
        /// </summary>
        /// <param name="cryptoApiMethods">The crypto API methods.</param>
        /// <param name="config">The config.</param>
        /// <param name="certificatePrefix">The registry name prefix for certificates storing</param>
        /// <param name="certificateStoreName">The certificate operation store name</param>
        public CertificateService(ICryptoApiMethods cryptoApiMethods, IConfigurationService config, string certificatePrefix, string certificateStoreName)
            : base(config, CertificateConfigurationName, false)
        {
            _cryptoApiMethods = cryptoApiMethods;
            _certificateStoreName = certificateStoreName;

            // With a prefix of "AgentService", the names become "AgentServiceClientCertificate"
            // and "AgentServiceServerCertificate".
            _clientCertificateName = certificatePrefix + "ClientCertificate";
            _serverCertificateName = certificatePrefix + "ServerCertificate";

            _cacheThumbprintStore = new ConcurrentDictionary<string, string>();

            _verifiedCertificatesCache = new CertificateCacheCollection();
            _apprecoveryCertificatesCache = new CertificateCacheCollection();
            // Fills the apprecovery cache from the product store before the first lookup, so
            // GetCertificateByThumbprint rarely has to open the store.
            _apprecoveryCertificatesCache.AddAppRecoveryCertificates(GetProductCertificateStore().GetCertificates());

            // Clearing the verified cache forces every certificate through VerifyCertificate again
            // on its next request. For example, with UpdateCachePeriod of one hour, a certificate
            // can be served from the cache for up to an hour after it stopped being valid.
            _updateVerifiedCacheTimer = new Timer(_ =>
            {
                _verifiedCertificatesCache.Clear();
                _logger.Trace("Verified cache was cleaned");
            });

            // Due time zero makes the first purge run right away. The period is read only here, so
            // a later change to UpdateCachePeriod has no effect on an existing instance.
            _updateVerifiedCacheTimer.Change(TimeSpan.Zero, Configuration.UpdateCachePeriod);
        }

        /// <summary>
        /// Client certificate secret key
        /// 4.1 and higher use certificate key name takes as RRManagerService or AgentService plus ClientCertificate or ServerCertificate
        /// </summary>
        public string ClientCertificateName => _clientCertificateName;

        /// <summary>
        /// Server certificate secret key
        /// 4.1 and higher use certificate key name takes as RRManagerService or AgentService plus ClientCertificate or ServerCertificate
        /// </summary>
        public string ServerCertificateName => _serverCertificateName;

        /// <summary>
        /// Gets the name of the certificate store used by the product.
        /// </summary>
        public string CertificateStoreName => _certificateStoreName;

        /// <summary>
        /// Gets a value indicating whether server certificate exists.
        /// </summary>
        /// <value>
        /// The server certificate exists.
        /// </value>
        public bool ServerCertificateExists => GetCertificateIfExists(Configuration.LocalServerThumbprint ) != null;

        /// <summary>
        /// Gets a value indicating whether client certificate exists.
        /// </summary>
        /// <value>
        /// The client certificate exists.
        /// </value>
        public bool ClientCertificateExists => GetCertificateIfExists(Configuration.LocalClientThumbprint) != null;

        /// <summary>
        /// Gets the static configuration that wraps the configuration service.
        /// </summary>
        private CertificateConfiguration Configuration => ReadConfiguration();

        /// <summary>
        /// Gets the certificate that is used for internal communication
        /// </summary>
        /// <returns>The client certificate.</returns>
        public X509Certificate2 GetClientCertificate()
        {
            // Fast path without the lock: a certificate in the verified cache is returned without
            // store access or verification. On a miss, the certificate is looked up, verified and,
            // if missing or unrecoverable, regenerated. The thumbprint and a serialized copy are
            // then written back to configuration.
            var sw = Stopwatch.StartNew();
            var instanceConfiguration = Configuration;

            // With an empty LocalClientThumbprint on first start, this and the store lookup miss,
            // and a new certificate is created.
            X509Certificate2 clientCertificate = _verifiedCertificatesCache.TryGet(instanceConfiguration.LocalClientThumbprint);
            if (clientCertificate != null)
            {
                sw.Stop();
                _logger.Trace("Found a client certificate {0} in the verified certificate cache. It took {1}", clientCertificate.Thumbprint, sw.Elapsed);
                return clientCertificate;
            }

            // This lock is static, so all instances of the service share it. A lock statement is
            // re-entrant on the same thread, so RestoreConfiguration can hold this lock and still
            // call GetClientCertificate.
            lock (_clientCertLock)
            {
                clientCertificate = GetCertificateIfExists(instanceConfiguration.LocalClientThumbprint);

                if (clientCertificate != null)
                {
                    _logger.Trace("Found a client certificate in the cache");
                    clientCertificate = VerifyCertificate(clientCertificate, instanceConfiguration, isServerCertificate: false);
                    if (clientCertificate != null)
                    {
                        _verifiedCertificatesCache.Add(clientCertificate);
                        sw.Stop();
                        _logger.Trace("Found a client certificate {0} in the certificate cache. It took {1}", clientCertificate.Thumbprint, sw.Elapsed);
                        return clientCertificate;
                    }
                }
                else
                {
                    _logger.Debug("No certificate for thumbprint '{0}' found, generating new certificate", instanceConfiguration.LocalClientThumbprint);
                }

                // Reached when no certificate was found or verification returned null. The
                // apprecovery cache is then reloaded from the product store so it matches the
                // store after the new certificate was added.
                clientCertificate = InitializeCertificate(GetProductCertificateStore(), _clientCertificateName);
                _apprecoveryCertificatesCache.Add(clientCertificate);
                _apprecoveryCertificatesCache.ReloadAppRecoveryCertificates(GetProductCertificateStore().GetCertificates());
            }

            // instanceConfiguration is the snapshot read at entry; the whole object is written
            // back, not only these two fields.
            instanceConfiguration.LocalClientThumbprint = clientCertificate.Thumbprint;
            instanceConfiguration.LocalClientCertificate = TrySaveValidCertificate(clientCertificate);

            WriteConfiguration(instanceConfiguration);
            _verifiedCertificatesCache.Add(clientCertificate);
            
            return clientCertificate;
        }

        /// <summary>
        /// Gets a certificate with the specified thumbprint from the certificate store
        /// </summary>
        /// <param name="thumbprint">The certificate thumbprint.</param>
        /// <returns>
        /// The certificate.
        /// </returns>
        public X509Certificate2 GetCertificateByThumbprintFromStorage(string thumbprint)
        {
            return GetProductCertificateStore().FindCertificate(thumbprint);
        }

        /// <summary>
        /// Gets a certificate with the specified thumbprint from the certificate store
        /// </summary>
        /// <param name="thumbprint">The certificate thumbprint.</param>
        /// <returns>
        /// The certificate.
        /// </returns>
        public X509Certificate2 GetValidCertificateByThumbprintFromStorage(string thumbprint)
        {
            var certificate = GetCertificateByThumbprintFromStorage(thumbprint);
            // Returns null for a certificate that exists but is expired or fails IsValid.
            return certificate.IsValid() && certificate.IsNotExpired() ? certificate : null;
        }

        /// <summary>
        /// Adds client certificate to server as remote client certificate
        /// </summary>
        /// <param name="clientCertificate">certificate to add</param>
        public void AddClientCertificateToServer(X509Certificate2 clientCertificate)
        {
            // The certificate goes into Root as well as the product store. When the product store
            // is Root, the extra add is skipped so it is not added twice.
            if (!string.Equals(_certificateStoreName, StoreName.Root.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                GetCertificateStore(StoreName.Root).AddCertificate(clientCertificate);
            }

            AddCertificateToStoreAndCache(clientCertificate);
        }

        /// <summary>
        /// Remove client certificate from server
        /// </summary>
        /// <param name="clientCertificate">certificate to remove</param>
        public void RemoveClientCertificateFromServer(X509Certificate2 clientCertificate)
        {
            // Both caches drop the certificate. Only certificates that pass IsAppRecovery are also
            // removed from the stores, so other certificates stay in the stores.
            if (clientCertificate != null && clientCertificate.Thumbprint != null)
            {
                // Remove from caches
                _verifiedCertificatesCache.TryRemove(clientCertificate.Thumbprint);
                _apprecoveryCertificatesCache.TryRemove(clientCertificate.Thumbprint);

                // Remove certificate from storages
                if (clientCertificate.IsAppRecovery())
                {
                    GetProductCertificateStore().RemoveCertificate(clientCertificate);
                    if (!string.Equals(_certificateStoreName, StoreName.Root.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        GetCertificateStore(StoreName.Root).RemoveCertificate(clientCertificate);
                    }
                }
                else
                {
                    _logger.Debug("Skip to remove the customer certificate with thumbprint {0} from certificate store", clientCertificate.Thumbprint);
                }
            }
        }
        
        /// <summary>
        /// Removes certificate that matches the given thumbprint 
        /// </summary>
        /// <param name="thumbprint">certificate thumbprint</param>
        public void RemoveCertificateByThumbprint(string thumbprint)
        {
            // Caches are cleared before the store, so a concurrent lookup cannot find the
            // certificate in a cache after it has left the store.
            _verifiedCertificatesCache.TryRemove(thumbprint);
            _apprecoveryCertificatesCache.TryRemove(thumbprint);
            GetProductCertificateStore().RemoveCertificateByThumbprint(thumbprint);
        }

        /// <summary>
        /// Gets the thumbprint of certificate.
        /// </summary>
        /// <param name="certificate">certificate</param>
        /// <returns>thumbprint</returns>
        public string GetCertificateThumbprint(X509Certificate2 certificate)
        {
            return certificate.Thumbprint;
        }


        /// <summary>
        /// Gets the certificate that is used for external communication, like portal or agents
        /// </summary>
        /// <returns>The server certificate.</returns>
        public X509Certificate2 GetServerCertificate()
        {
            // Same flow as GetClientCertificate, with two differences. The CN must match the
            // current machine name. If the thumbprint is not known to the cache or product store,
            // every certificate store is searched before a new certificate is generated.
            var sw = Stopwatch.StartNew();
            var instanceConfiguration = Configuration;
            // first try to find the certificate in the local cache 
            X509Certificate2 serverCertificate = _verifiedCertificatesCache.TryGet(instanceConfiguration.LocalServerThumbprint);
            if (serverCertificate != null)
            {
                sw.Stop();
                _logger.Trace("Found a server certificate {0} in the verified certificate cache. It took {1}", serverCertificate.Thumbprint, sw.Elapsed);
                return serverCertificate;
            }
            
            lock (_serverCertLock)
            {
                serverCertificate = GetCertificateIfExists(instanceConfiguration.LocalServerThumbprint);

                if (serverCertificate != null)
                {
                    _logger.Trace("Found a server certificate in the cache");
                    serverCertificate = VerifyCertificate(serverCertificate, instanceConfiguration, isServerCertificate: true, verifyCertificateHostname: true);
                    if (serverCertificate != null)
                    {
                        _verifiedCertificatesCache.Add(serverCertificate);
                        sw.Stop();
                        _logger.Trace("Found a server certificate {0} in the certificate cache. It took {1}", serverCertificate.Thumbprint, sw.Elapsed);
                        return serverCertificate;
                    }
                }
                else
                {
                    _logger.Debug("No certificate found in cache. Trying to get it directly by thumbprint from the certificate stores...");
                    bool isValid;
                    serverCertificate = TryFindValidCertificateInAllStorages(instanceConfiguration.LocalServerThumbprint, out isValid);
                    if (serverCertificate != null)
                    {
                        // isValid from the store search is passed on, so a known-valid certificate
                        // is not validated twice and an invalid one goes straight to restore from
                        // configuration.
                        var verified = VerifyCertificate(serverCertificate, instanceConfiguration, isServerCertificate: true, isValid: isValid, verifyCertificateHostname: true);
                        if (verified != null)
                        {
                            _verifiedCertificatesCache.Add(verified);
                            sw.Stop();
                            _logger.Debug("Found a server certificate {0} in the certificate store. It took {1}", verified.Thumbprint, sw.Elapsed);
                            return verified;
                        }
                    }
                }

                _logger.Warn("Recreating server certificate...");
                serverCertificate = InitializeCertificate(GetProductCertificateStore(), _serverCertificateName);
                _apprecoveryCertificatesCache.Add(serverCertificate);
                _apprecoveryCertificatesCache.ReloadAppRecoveryCertificates(GetProductCertificateStore().GetCertificates());
            }

            instanceConfiguration.LocalServerThumbprint = serverCertificate.Thumbprint;
            instanceConfiguration.LocalServerCertificate = TrySaveValidCertificate(serverCertificate);

            WriteConfiguration(instanceConfiguration);

            _verifiedCertificatesCache.Add(serverCertificate);
            return serverCertificate;
        }

        /// <summary>
        /// Returns to what store the certificates are stored for a certain thumbprint.
        /// Warning: This function only looks in the cache, so it's possible that in specific circumstances the wrong store is returned.
        /// </summary>
        /// <param name="certificateThumbprint"></param>
        /// <returns>Store name</returns>
        public string GetStoreNameFromCache(string certificateThumbprint)
        {
            string storeName;
            // Only TryFindValidCertificateInAllStorages fills this map. A certificate found only
            // in the product store therefore gives null here.
            return _cacheThumbprintStore.TryGetValue(certificateThumbprint, out storeName) ? storeName : null;
        }

        /// <summary>
        /// Retrieves the server certificate thumbprint from configuration store.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when the server certificate information is not present in the internal configuration store.</exception>
        /// <returns>The certificate thumbprint.</returns>
        public string GetServerCertificateThumbprint()
        {
            return GetServerCertificate().Thumbprint;
        }

        /// <summary>
        /// Retrieves the client certificate thumbprint from configuration store.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when the client certificate information is not present in the internal configuration store.</exception>
        /// <returns>The certificate thumbprint.</returns>
        public string GetClientCertificateThumbprint()
        {
            return GetClientCertificate().Thumbprint;
        }

        /// <summary>
        /// Serializes the certificate.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        /// <returns>Serialized certificate</returns>
        public string SerializeCertificate(X509Certificate2 certificate)
        {
            // The PFX is exported with an empty password, and DeserializeCertificate imports it with a
            // null password to match. The Base64 text takes 4 characters per 3 bytes, so a
            // 3000-byte PFX becomes 4000 characters.
            var pfxCertificate = certificate.Export(X509ContentType.Pfx, string.Empty);
            return Convert.ToBase64String(pfxCertificate);
        }

        /// <summary>
        /// Deserializes the certificate.
        /// </summary>
        /// <param name="serializedCertificate">The serialized certificate.</param>
        /// <returns>
        /// X509 certificate
        /// </returns>
        public X509Certificate2 DeserializeCertificate(string serializedCertificate)
        {
            var pfxCertificate = Convert.FromBase64String(serializedCertificate);

            // Exportable lets the certificate be serialized again later. PersistKeySet keeps the
            // private key after this object is released. MachineKeySet stores the key in the
            // machine key store rather than the user profile.
            return new X509Certificate2(pfxCertificate, (string)null,
                X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }

        /// <summary>
        /// Create new certificate and store it in certificate store
        /// </summary>
        /// <param name="store">The certificate store</param>
        /// <param name="certificateName">Name of the certificate / certificate secret key</param>
        /// <param name="validFrom">when certificate become valid</param>
        /// <param name="validTo">when certificate ends validity</param>
        /// <returns>a new created certificate</returns>
        public X509Certificate2 CreateCertificate(X509Store store, string certificateName, DateTime validFrom, DateTime validTo)
        {
            // The default CN list is the machine name followed by localhost.
            return CreateCertificate(store,
                certificateName,
                new List<string> { Environment.MachineName, Localhost },
                validFrom,
                validTo);
        }

        /// <summary>
        /// Create new certificate and store it in certificate store
        /// </summary>
        /// <param name="store">The certificate store</param>
        /// <param name="certificateName">Name of the certificate</param>
        /// <param name="cnValues">Common name values</param>
        /// <param name="validFrom">when certificate become valid</param>
        /// <param name="validTo">when certificate ends validity</param>
        /// <returns>a new created certificate</returns>
        public X509Certificate2 CreateCertificate(X509Store store, string certificateName, IEnumerable<string> cnValues, DateTime validFrom, DateTime validTo)
        {
            var sw = Stopwatch.StartNew();
            // If generation throws, GenerateCertificate returns null. AddCertificateToStorage then
            // skips it and this method returns null.
            var certificate = GenerateCertificate(store, certificateName, cnValues.ToList(), validFrom, validTo);

            AddCertificateToStorage(store, certificate);

            sw.Stop();

            _logger.Debug("Created certificate '{0}' in {1}", certificateName, sw.Elapsed);

            return certificate;
        }

        /// <summary>
        /// Removes all certificates 
        /// NOTE: for internal usage - mostly for testing purposes
        /// </summary>
        public void RemoveAllProductCertificates()
        {
            // Clears both caches as well as the product store, so no lookup is served from a cache
            // after the store is emptied.
            _verifiedCertificatesCache.Clear();
            _apprecoveryCertificatesCache.Clear();
            GetProductCertificateStore().RemoveAllCertificates();
        }

        /// <summary>
        /// Saves configuration
        /// </summary>
        /// <param name="servicesConfigurationBackupContainer"></param>
        void IBackupableService.SaveConfiguration(Contracts.Configuration.IServicesConfigurationBackupContainer servicesConfigurationBackupContainer)
        {
            // The client lock is taken before the server lock. Any code that takes both must use
            // this order, or two threads can deadlock.
            var configuration = Configuration;
            lock (_clientCertLock)
            {
                lock (_serverCertLock)
                {
                    servicesConfigurationBackupContainer.WriteConfiguration(configuration);

                    // Reloading from the store first puts certificates added to the store by other
                    // paths into the backup.
                    _apprecoveryCertificatesCache.ReloadAppRecoveryCertificates(GetProductCertificateStore().GetCertificates());
                    foreach (var keyValuePair in _apprecoveryCertificatesCache)
                    {
                        if (keyValuePair.Value != null)
                        {
                            try
                            {
                                // Each certificate is written as a separate object under its cache
                                // key. An export failure is logged and skipped, so one bad
                                // certificate does not stop the backup of the rest.
                                var rawData = keyValuePair.Value.Export(X509ContentType.Pfx, string.Empty);
                                var serializedCertificate = new SerializedCertificates
                                {
                                    CertificatesData = new Collection<byte[]> { rawData.ToArray() }
                                };
                                servicesConfigurationBackupContainer.WriteObject(serializedCertificate, keyValuePair.Key);
                            }
                            catch (Exception e)
                            {
                                _logger.DebugException(e, "Could not export certificate " + keyValuePair.Key);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restore configuration
        /// </summary>
        /// <param name="servicesConfigurationBackupContainer"></param>
        void IBackupableService.RestoreConfiguration(Contracts.Configuration.IServicesConfigurationBackupContainer servicesConfigurationBackupContainer)
        {
            //Remove client certificate with the current core id from store
            lock (_clientCertLock)
            {
                // Drops the current client certificate so the one from the backup can take its
                // place. If none exists yet, GetClientCertificate creates one first, and that new
                // certificate is then removed.
                var currentClientCertificate = GetClientCertificate();
                if (currentClientCertificate != null)
                {
                    if (GetCertificateIfExists(currentClientCertificate.Thumbprint) != null)
                    {
                        RemoveCertificateByThumbprint(currentClientCertificate.Thumbprint);
                    }
                }
            }

            // Read before the backup configuration is written, because WriteConfiguration replaces
            // the whole configuration.
            var oldThumbprint = Configuration.LocalServerThumbprint;
            var config = servicesConfigurationBackupContainer.ReadConfiguration<CertificateConfiguration>();
            //server thumbprint is unique at the moment of recovery and should always be valid. To make sure restore it
            config.LocalServerThumbprint = oldThumbprint;
            WriteConfiguration(config);
            lock (_clientCertLock)
            {
                // Every data entry in the container is read as SerializedCertificates.
                // Certificates that fail to import are logged and left out, and the rest of that
                // entry is still added.
                foreach (var dataEntry in servicesConfigurationBackupContainer.GetDataEntries())
                {
                    var container = servicesConfigurationBackupContainer.ReadObject<SerializedCertificates>(dataEntry);
                    var certificates = new List<X509Certificate2>();
                    foreach (var certificatesRawDatum in container.CertificatesData)
                    {
                        try
                        {
                            // Same import flags as DeserializeCertificate, so restored
                            // certificates keep exportable keys and can be backed up again.
                            var certificate = new X509Certificate2(certificatesRawDatum, (string)null,
                                X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                            certificates.Add(certificate);
                        }
                        catch (Exception e)
                        {
                            _logger.DebugException(e, "Could not import certificate");
                        }
                    }

                    GetProductCertificateStore().AddCertificates(certificates);
                }

                // The cache is rebuilt from the store after all entries are imported, so it
                // includes the restored certificates.
                _apprecoveryCertificatesCache.ReloadAppRecoveryCertificates(GetProductCertificateStore().GetCertificates());
            }
        }

        /// <summary>
        /// Removes all certificates from validation cache
        /// </summary>
        public void ClearVerifiedCache()
        {
            _verifiedCertificatesCache.Clear();
        }

        /// <summary>
        /// Writes the specified configuration using a write lock.
        /// </summary>
        public override void WriteConfiguration(CertificateConfiguration config) 
        {
            try
            {
                // The lock uses the default no-recursion policy. A thread already holding it must
                // not call ReadConfiguration or WriteConfiguration again, or the lock throws
                // LockRecursionException.
                _configurationReaderWriterLock.EnterWriteLock();
                base.WriteConfiguration(config);
            }
            finally
            {
                _configurationReaderWriterLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Reads the current configuration using a read lock.
        /// </summary>
        public override CertificateConfiguration ReadConfiguration()
        {
            try
            {
                _configurationReaderWriterLock.EnterReadLock();
                return base.ReadConfiguration();
            }
            finally
            {
                _configurationReaderWriterLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns to what store the certificates are stored for a certain thumbprint.
        /// </summary>
        /// <param name="certificateThumbprint"></param>
        /// <returns>Store name</returns>
        public string StoreNameForCertificate(string certificateThumbprint)
        {
            string storeName;
            // Unlike GetStoreNameFromCache, an unknown thumbprint falls back to the product store
            // name instead of null.
            return _cacheThumbprintStore.TryGetValue(certificateThumbprint, out storeName) ? storeName : CertificateStoreName;
        }

        /// <summary>
        /// Try getting a serialized thumbprint for a certificate
        /// </summary>
        public string TrySaveValidCertificate(X509Certificate2 certificate)
        {
            string serializedCertificate = null;
            // Returns null for a certificate that is expired, fails IsValid, or cannot be
            // exported. That null is stored in configuration and later reads as "no serialized
            // copy".
            if (certificate.IsNotExpired() && certificate.IsValid())
            {
                try
                {
                    serializedCertificate = SerializeCertificate(certificate);
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e, "Failed to save valid certificate with thumbprint {0}", certificate.Thumbprint);
                }
            }
            return serializedCertificate;
        }

        /// <summary>
        /// Try restore certificate from a serialized thumbprint
        /// </summary>
        public X509Certificate2 TryRestoreValidCertificate(string serializedCertificate)
        {
            // Null, empty, undecodable, expired or invalid input all give null, so callers only
            // need one check.
            if (!string.IsNullOrEmpty(serializedCertificate))
            {
                try
                {
                    var certificate = DeserializeCertificate(serializedCertificate);
                    if (certificate.IsNotExpired() && certificate.IsValid())
                    {
                        return certificate;
                    }
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e, "Failed to restore valid certificate");
                }
            }
            return null;
        }

        /// <summary>
        /// Save certificate to local machine private certificate store
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        public void AddCloudCertificateToStorage(X509Certificate2 certificate)
        {
            GetLocalMachinePrivateCertificateStore().AddCertificate(certificate);
        }

        /// <summary>
        /// Gets the rapid recovery portal certificate.
        /// </summary>
        /// <param name="coreId">The agent id.</param>
        /// <returns>The core certificate</returns>
        public X509Certificate2 GetRapidRecoveryPortalCertificate(Guid coreId)
        {
            // The private "my" store is searched first, then the product store.
            return GetLocalMachinePrivateCertificateStore().FindCertificateByCertificateName(coreId.ToString()) ??
                   GetProductCertificateStore().FindCertificateByCertificateName(coreId.ToString());
        }

        /// <summary>
        /// Creates the rapid recovery portal certificate.
        /// </summary>
        /// <param name="coreId">The agent id.</param>
        /// <returns>The created core certificate</returns>
        public X509Certificate2 CreateRapidRecoveryPortalCertificate(string coreId)
        {
            // The certificate is generated in memory and is not added to any store here. Its CN is
            // the machine name and core id joined by a colon, and it is valid for
            // CloudCertificateDuration years from now.
            return GenerateCertificate(
                GetProductCertificateStore(),
                CloudCertificateName,
                new List<string> { Environment.MachineName + ":" + coreId },
                DateTime.Now,
                DateTime.Now.AddYears(CloudCertificateDuration));
        }

        #region private methods

        /// <summary>
        /// Disposes objects.
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Fields are set to null after disposal, so a second Dispose call does nothing.
                if (_updateVerifiedCacheTimer != null)
                {
                    _updateVerifiedCacheTimer.Dispose();
                    _updateVerifiedCacheTimer = null;
                }

                if (_configurationReaderWriterLock != null)
                {
                    _configurationReaderWriterLock.Dispose();
                    _configurationReaderWriterLock = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Nothing to apply: Configuration reads the current settings on every access.
        /// </summary>
        protected override void ApplyConfiguration(CertificateConfiguration oldConfiguration, CertificateConfiguration newConfiguration)
        {
            return;
        }

        /// <summary>
        /// Generates certificate
        /// </summary>
        private X509Certificate2 GenerateCertificate(X509Store store, string certificateName, List<string> cnValues, DateTime validFrom, DateTime validTo)
        {
            try
            {
                // The key is KeyBitLength (4096) bits. Any exception is logged and turned into a
                // null return.
                return _certificateStorage.GenerateSelfSignedCertificate(store, KeyBitLength, certificateName, cnValues.First(), validFrom, validTo);
            }
            catch (Exception ex)
            {
                _logger.LogException(LogLevel.Error, ex, "Failed to create certificate");
                return null;
            }
        }

        /// <summary>
        /// Adds certificate to storage
        /// </summary>
        private static void AddCertificateToStorage(X509Store store, X509Certificate2 certificate)
        {
            if (certificate != null)
            {
                store.AddCertificate(certificate);
            }
        }

        /// <summary>
        /// Central check for a certificate found in the product store or cache. With
        /// verifyCertificateHostname set, a product certificate whose CN differs from
        /// Environment.MachineName is removed and null is returned. Only certificates that pass
        /// IsAppRecovery are dropped this way; other certificates skip the hostname test. isValid
        /// works as a tri-state: true skips the validity check, false goes straight to restoring
        /// from configuration, and null runs IsNotExpired and IsValid here. A null result tells the
        /// caller to generate a new certificate.
        /// </summary>
        private X509Certificate2 VerifyCertificate(X509Certificate2 certificate, CertificateConfiguration configuration, bool isServerCertificate, bool? isValid = default(bool?), bool verifyCertificateHostname = false)
        {
            if (verifyCertificateHostname)
            {
                string machineName;
                if (certificate.IsAppRecovery() && certificate.TryGetCN(out machineName) && machineName != Environment.MachineName)
                {
                    _logger.Debug("Machine name in the existing certificate ({0}) and actual machine name ({1}) are different.", machineName, Environment.MachineName);
                    RemoveCertificateByThumbprint(certificate.Thumbprint);
                    return null;
                }
            }

            // The serialized copy kept in configuration is the fallback for this certificate kind.
            // It is null or empty when TrySaveValidCertificate could not export it.
            var serializedCertificate = isServerCertificate
                ? configuration.LocalServerCertificate
                : configuration.LocalClientCertificate;

            //if valid param set, and we know if we are valid, then we don't need to call isvalid.
            if (isValid == true || (!isValid.HasValue && certificate.IsNotExpired() && certificate.IsValid()))
            {
                //the certificate is valid, let's check if it's in the local registry
                if (string.IsNullOrEmpty(serializedCertificate))
                {
                    //if the certificate is valid and is not in the registry, then it will stay on the machine after an uninstall and
                    //the application won't be able to verify it.
                    _logger.Debug("Writing serialized certificate with thumbprint {0} to the registry", certificate.Thumbprint);
                    // Thumbprint and serialized copy are written as a pair, so the configuration
                    // never holds a copy of a different certificate than the thumbprint names.
                    if (isServerCertificate)
                    {
                        configuration.LocalServerThumbprint = certificate.Thumbprint;
                        configuration.LocalServerCertificate = TrySaveValidCertificate(certificate);
                    }
                    else
                    {
                        configuration.LocalClientThumbprint = certificate.Thumbprint;
                        configuration.LocalClientCertificate = TrySaveValidCertificate(certificate);
                    }
                    WriteConfiguration(configuration);
                }
                return certificate;
            }

            // the certificate is invalid, we'll attempt to recover it using the one in the registry
            var restoredCertificate = TryRestoreValidCertificate(serializedCertificate);
            // A restored certificate may have a different thumbprint than configuration records.
            // The thumbprint is rewritten so the next call finds it in the verified cache instead
            // of restoring again.
            if (restoredCertificate != null)
            {
                _logger.Debug("Restored valid certificate {0} from the registry successfully", restoredCertificate.Thumbprint);
                
                //Make sure the certificate thumbprint is the registry
                if (restoredCertificate.Thumbprint != (isServerCertificate ? configuration.LocalServerThumbprint : configuration.LocalClientThumbprint))
                {
                    _logger.Debug("The current certificate thumbprint isn't equal the restored certificate thumbprint. Rewrite it");
                    if (isServerCertificate)
                    {
                        configuration.LocalServerThumbprint = restoredCertificate.Thumbprint;
                    }
                    else
                    {
                        configuration.LocalClientThumbprint = restoredCertificate.Thumbprint;
                    }
                    WriteConfiguration(configuration);
                }

                // Add the restored certificate to the cache and storage as well
                AddCertificateToStoreAndUpdateCache(restoredCertificate);

                return restoredCertificate;
            }

            _logger.Debug("Certificate is not valid and we could not restore it from registry");
            // Removing it from both caches and the product store makes the next lookup miss, so
            // the caller falls through to InitializeCertificate.
            RemoveCertificateByThumbprint(certificate.Thumbprint);

            // if we've made it here then return null so that the caller attempts to either get a new server cert or a new client cert
            return null;
        }

        /// <summary>
        /// Try find valid certificate in all storages
        /// </summary>
        /// <remarks>
        /// This function is called when certificate is not found in the cache, so we need to 
        /// iterate through all stores and check if certificate is there, fill cache.
        /// </remarks>
        private X509Certificate2 TryFindValidCertificateInAllStorages(string thumbprint, out bool isValid)
        {
            // Searches the product store first, then every other StoreName. A valid certificate
            // from the first store that has one is returned with isValid true. Otherwise the last
            // expired or invalid match is returned with isValid false, or null if nothing matches.
            // An empty thumbprint returns null without touching any store.
            isValid = false;
            X509Certificate2 backupOutDated = null;
            if (string.IsNullOrEmpty(thumbprint))
            {
                return null;
            }

            X509Certificate2 certificate = GetProductCertificateStore().FindCertificate(thumbprint);
            if (certificate != null)
            {
                if (certificate.IsNotExpired() && certificate.IsValid())
                {
                    isValid = true;
                    _apprecoveryCertificatesCache.Add(certificate);
                    return certificate;
                }

                // Kept as a candidate so the caller can still try to restore it from
                // configuration. isValid stays false, which sends VerifyCertificate directly to
                // the restore path.
                backupOutDated = certificate;
            }
            
            foreach (StoreName storeName in Enum.GetValues(typeof(StoreName)))
            {
                // Disallowed is never searched. The product store is skipped because it was
                // already searched above.
                if (storeName == StoreName.Disallowed || Enum.GetName(typeof(StoreName), storeName) == _certificateStoreName) continue;

                var store = GetCertificateStore(storeName);
                certificate = store.FindCertificate(thumbprint);
                if (certificate != null)
                {
                    if (certificate.IsNotExpired() && certificate.IsValid())
                    {
                        isValid = true;
                        AddCertificateToCaches(certificate, store);
                        return certificate;
                    }
                    backupOutDated = certificate;
                }
            }
            return backupOutDated;
        }

        /// <summary>
        /// Adds the certificate to product certificate and store.
        /// </summary>
        private void AddCertificateToCaches(X509Certificate2 certificate, X509Store store)
        {
            _apprecoveryCertificatesCache.Add(certificate);
            // The first store that records a thumbprint wins, so a later find in another store
            // does not change StoreNameForCertificate.
            if (!_cacheThumbprintStore.ContainsKey(certificate.Thumbprint))
            {
                _cacheThumbprintStore.TryAdd(certificate.Thumbprint, store.Name);
            }
        }

        /// <summary>
        /// Handle thumbprint mismatch
        /// </summary>
        private void AddCertificateToStoreAndUpdateCache(X509Certificate2 certificate)
        {
            if (certificate != null && certificate.Thumbprint != null)
            {
                // Removed first so the cache holds the restored instance rather than an earlier
                // one with the same thumbprint.
                _apprecoveryCertificatesCache.TryRemove(certificate.Thumbprint);
                AddCertificateToStoreAndCache(certificate);
            }
        }

        /// <summary>
        /// Adds the certificate to product certificate and store.
        /// </summary>
        private void AddCertificateToStoreAndCache(X509Certificate2 certificate)
        {
            GetProductCertificateStore().AddCertificate(certificate);
            _apprecoveryCertificatesCache.Add(certificate);
        }

        /// <summary>
        /// Initializes the certificate.
        /// </summary>
        /// <param name="store">The certificate store</param>
        /// <param name="certificateName">Name of the certificate / secret key</param>
        private X509Certificate2 InitializeCertificate(X509Store store, string certificateName)
        {
            _logger.Debug("Creating SSL certificate: {0}", certificateName);
            // Valid from now for CertificateDuration (10) years, so a certificate created now
            // expires ten years later.
            var result = CreateCertificate(store, certificateName, DateTime.Now, DateTime.Now.AddYears(CertificateDuration));
            _logger.Debug("Certificate for {0} created with thumbprint {1}", certificateName, result.Thumbprint);
            return result;
        }

        /// <summary>
        /// Returns null for a null or empty thumbprint, which is the case before any certificate
        /// has been recorded. A certificate must first be known to the cache or the product store.
        /// It is then reloaded through _certificateStorage.Load, and any exception from that load
        /// counts as "not found", which leads the caller to generate a new certificate.
        /// </summary>
        private X509Certificate2 GetCertificateIfExists(string thumbprint)
        {
            if (!string.IsNullOrEmpty(thumbprint))
            {
                _logger.Trace("Looking for certificate with thumbprint {0}", thumbprint);
                var certificateIfFoundByThumbprint = GetCertificateByThumbprint(thumbprint);

                if (certificateIfFoundByThumbprint != null)
                {
                    try
                    {
                        certificateIfFoundByThumbprint = _certificateStorage.Load(thumbprint);
                    }
                    catch (Exception)
                    {
                        certificateIfFoundByThumbprint = null;
                    }
                    return certificateIfFoundByThumbprint;
                }
            }
            return null;
        }
      
        /// <summary>
        /// Cache first, then the product store. A store hit is added to the cache so later lookups
        /// skip the store.
        /// </summary>
        private X509Certificate2 GetCertificateByThumbprint(string thumbprint)
        {
            var cachedCertificate = _apprecoveryCertificatesCache.TryGet(thumbprint);
            if (cachedCertificate == null)
            {
                var certificate = GetProductCertificateStore().FindCertificate(thumbprint);
                if (certificate != null)
                {
                    _apprecoveryCertificatesCache.Add(certificate);
                    cachedCertificate = certificate;
                }
                else
                {
                    return null;
                }
            }

            return cachedCertificate;            
        }

        private X509Store GetProductCertificateStore()
        {
            return GetCertificateStore(_certificateStoreName);
        }

        /// <summary>
        /// Gets the private certificate store
        /// </summary>
        private static X509Store GetLocalMachinePrivateCertificateStore()
        {
            return GetCertificateStore("my");
        }

        /// <summary>
        /// Gets the certificate store.
        /// </summary>
        /// <param name="certificateStoreName">Name of the certificate store.</param>
        /// <returns>The certificate store</returns>
        private static X509Store GetCertificateStore(string certificateStoreName)
        {
            return new X509Store(certificateStoreName, StoreLocation.CurrentUser);
        }

        /// <summary>
        /// Gets the certificate store.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="storeLocation">The store location.</param>
        /// <returns>The store</returns>
        private static X509Store GetCertificateStore(StoreName storeName, StoreLocation storeLocation = StoreLocation.LocalMachine)
        {
            return new X509Store(storeName, StoreLocation.CurrentUser);
        }
        #endregion private methods
    }
}

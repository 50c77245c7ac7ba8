/*
 * Hosts ASP.NET applications inside the process and routes listener requests to them. Its settings
 * are read from, and sometimes written back to, the configuration service on every access to
 * Configuration. StartListening creates a listener whose callback matches each request to the
 * longest endpoint path, checks optional admin group membership and passes the request to that
 * endpoint's WebHost. Hosts are created on first use in their own application through
 * ApplicationManager and are cached by AppId. _shutdownInProgress is set by StopListening and
 * cleared by StartListening, and it makes GetHost refuse requests in between. The constructor
 * captures the process's own thread token, which hosts read through GetProcessToken.
 */
namespace Replay.ServiceHost.Implementation.Hosting
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting.Lifetime;
    using System.Security;
    using System.Security.Principal;
    using System.Web.Hosting;

    using global::Replay.ServiceHost.Contracts.Configuration;
    using global::Replay.ServiceHost.Contracts.Hosting;
    using global::Replay.ServiceHost.Implementation.Configuration;
    using global::Replay.ServiceHost.Implementation.Resources;
    using global::Replay.ServiceHost.InMemoryHosting;
    using Replay.Logging;

    public class WebServer : MarshalByRefObject, IWebServer, IDisposable
    {
        public const string ConfigurationName = "webServer";
        public const string WebConfigFileName = "Web.config";
        private const int SecurityImpersonation = 2;
        private const uint TokenAllAccess = 0xF01FF;
        /// <summary>
        /// Live hosts keyed by AppId; entries are removed by HostStopped and Shutdown.
        /// </summary>
        private readonly ConcurrentDictionary<string, WebHost> _hosts = new ConcurrentDictionary<string, WebHost>();
        private readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IConfigurationService _config;
        private readonly IListenerServiceFactory _listenerServiceFactory;
        /// <summary>
        /// Copied onto every routed response before its host processes it; null means no extra
        /// headers.
        /// </summary>
        private readonly Dictionary<string, string> _customResponseHeaders;
        /// <summary>
        /// Null or empty turns off the admin group check in HandleIncomingRequest.
        /// </summary>
        private readonly string _adminGroupName;
        /// <summary>
        /// _physicalRoot and _virtualRoot are used only to build a default configuration when none
        /// is stored.
        /// </summary>
        private readonly string _physicalRoot;
        private readonly string _virtualRoot;
        private ApplicationManager _appManager;
        private IListenerService _listener;
        private bool _disposed;
        /// <summary>
        /// Filled by ObtainProcessToken. It stays IntPtr.Zero, and _processUser stays null, when
        /// self-impersonation fails.
        /// </summary>
        private IntPtr _processToken;
        private string _processUser;
        private bool _shutdownInProgress;

        public WebServer(
            IConfigurationService config,
            IListenerServiceFactory listenerServiceFactory,
            Dictionary<string, string> customResponseHeaders,
            string physicalRoot,
            string virtualRoot)
            : 
            this(config, listenerServiceFactory, null, customResponseHeaders, physicalRoot, virtualRoot)
        {
        }

        public WebServer(
            IConfigurationService config,
            IListenerServiceFactory listenerServiceFactory,
            string adminGroupName,
            Dictionary<string, string> customResponseHeaders,
            string physicalRoot,
            string virtualRoot)
        {
            this._physicalRoot = physicalRoot;
            this._virtualRoot = virtualRoot;
            this._config = config;
            this._listenerServiceFactory = listenerServiceFactory;
            this._adminGroupName = adminGroupName;
            this._customResponseHeaders = customResponseHeaders;
            // GetApplicationManager returns the process-wide ApplicationManager, which creates and
            // shuts down the hosts' applications.
            this._appManager = ApplicationManager.GetApplicationManager();

            this.ObtainProcessToken();
        }

        /// <summary>
        /// Uses "coreadmin" as the physical root and "admin" as the virtual root.
        /// </summary>
        public WebServer(
            IConfigurationService config,
            IListenerServiceFactory listenerServiceFactory,
            string adminGroupName,
            Dictionary<string, string> customResponseHeaders)
            :
            this(
                config,
                listenerServiceFactory,
                adminGroupName,
                customResponseHeaders,
                "coreadmin",
                "admin")
        {
        }

        ~WebServer()
        {
            // Passes true because Dispose(bool) does nothing for false. A prior Dispose call
            // suppresses finalization, so the shutdown runs once.
            this.Dispose(true);
        }

        public virtual WebServerConfiguration Configuration
        {
            get
            {
                // Get configuration otherwise use value from installer
                WebServerConfiguration config;
                // Every access reads the configuration service and may write back to it. With no
                // stored setting, a default built from the roots is used and then stored.
                bool configurationExisted = this._config.TryReadSingleSetting(ConfigurationName, out config);
                if (!configurationExisted)
                {
                    config = new WebServerConfiguration(this._physicalRoot, this._virtualRoot);
                }

                bool hasPortParameter = this._config.IsExistingInstallerParameter("Port");
                if (!configurationExisted || hasPortParameter)
                {
                    // If there is no configuration or there is port parameter - we need to set/update port
                    if (hasPortParameter)
                    {
                        if (!configurationExisted || this._config.IsUnusedInstallerParameter("Port"))
                        {
                            // Rewrite port
                            int port = this._config.GetInstallerParameter<int>("Port");
                            var builder = new UriBuilder(config.ServiceBaseAddress);
                            builder.Port = port;
                            config.ServiceBaseAddress = builder.Uri;
                        }
                    }

                    this._config.WriteSingleSetting(ConfigurationName, config);
                }

                return config;
            }

            set
            {
                this._config.WriteSingleSetting(ConfigurationName, value);
                // Restarting the listener makes a changed address take effect; a server that is
                // not listening only gets the new setting stored.
                if (this._listener != null && this._listener.Listening)
                {
                    // Restart the listener 
                    this.StartListening();
                }
            }
        }

        public virtual int Port
        {
            get
            {
                return this.Configuration.ServiceBaseAddress.Port;
            }
        }

        public virtual string RootUrl
        {
            get
            {
                return this.Configuration.ServiceBaseAddress.ToString();
            }
        }

        public virtual Uri ListenerUri
        {
            get
            {
                return this.MakeListenerUri(this.Configuration.VirtualPath);
            }
        }

        /// <summary>
        /// Does nothing when the port is unchanged. Otherwise it stores the new address through the
        /// Configuration setter, which restarts a running listener.
        /// </summary>
        public void BindToPort(int port)
        {
            WebServerConfiguration config = this.Configuration;
            if (port == config.ServiceBaseAddress.Port)
            {
                return;
            }

            config.AssignServiceBaseAddress(port, null);
            this.Configuration = config;
        }

        public void StartListening()
        {
            // Stop the listener if we have one
            this.StopListening();
            this._listener = this._listenerServiceFactory.CreateListenerService(this.ListenerUri, this.Configuration.RequestProcessorConfiguration);
            this._listener.AuthenticationSchemes = this.Configuration.AuthenticationSchemes;
            // When accepting requests fails, the whole listener is rebuilt by calling
            // StartListening again.
            this._listener.AcceptRequestsFailed += exception =>
            {
                this._logger.Warn("Listener has failed to accept new requests and will be restarted.");
                this.StartListening();
            };

            IEnumerable<Uri> secondaryUris = null;
            if (this.Configuration.SecondaryEndpoints != null)
            {
                // Select is deferred, so the secondary URIs are computed, reading the
                // configuration again, when the listener enumerates them.
                secondaryUris = this.Configuration.SecondaryEndpoints.Select(x => this.MakeListenerUri(x.VirtualPath));
            }

            this._listener.StartListening(
                this.HandleIncomingRequest,
                null,
                null,
                secondaryUris);
            this._shutdownInProgress = false;
        }

        public void StopListening()
        {
            this._shutdownInProgress = true;
            if (this._listener == null)
            {
                return;
            }

            if (this._listener.Listening)
            {
                this._listener.StopListening();
            }

            this._listener = null;
        }

        public void Shutdown()
        {
            this.StopListening();

            // Keys is a snapshot, and TryRemove makes sure each host is shut down once, even when
            // HostStopped removes it at the same time.
            foreach (string key in this._hosts.Keys)
            {
                WebHost host;
                if (this._hosts.TryRemove(key, out host))
                {
                    host.Shutdown();
                }
            }
        }

        public IntPtr GetProcessToken()
        {
            return this._processToken;
        }

        public string GetProcessUser()
        {
            return this._processUser;
        }

        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoted object alive for as long as the process runs.
            return null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Hosts stay in _hosts; each application is restarted in place. When ShutdownApplication
        /// throws, touching Web.config's write time is the fallback, relying on ASP.NET restarting
        /// an application whose Web.config changes.
        /// </summary>
        public void RestartWebApplication()
        {
            foreach (WebHost host in this._hosts.Values)
            {
                try
                {
                    this._appManager.ShutdownApplication(host.AppId);
                }
                catch (Exception e)
                {
                    this._logger.InfoException(e, "Can not restart web application via shutdown operation");

                    try
                    {
                        File.SetLastWriteTimeUtc(Path.Combine(host.PhysicalPath, WebConfigFileName), DateTime.UtcNow);
                    }
                    catch (Exception e2)
                    {
                        this._logger.ErrorException(e2, "Can not restart web application");
                    }
                }
            }
        }

        internal void HostStopped(WebHost host)
        {
            WebHost removedHost;
            // Removing by AppId means the next request for that endpoint creates a new host
            // through GetOrAdd.
            this._hosts.TryRemove(host.AppId, out removedHost);
        }

        /// <summary>
        /// Make sure that the directory we're hosting on contains a bin directory with all the
        /// necessary dlls in it
        /// </summary>
        /// <param name="config">
        /// The config.
        /// </param>
        protected virtual void SetupPhysicalDirectory(WebHostConfiguration config)
        {
            // Copies every DLL from the physical root into bin and overwrites files of the same
            // name.
            string binFolder = Path.Combine(config.PhysicalPath, "bin");
            if (!Directory.Exists(binFolder))
            {
                Directory.CreateDirectory(binFolder);
            }

            // Copy all dll files from config - to bin folder
            foreach (var file in Directory.GetFiles(config.PhysicalPath, "*.dll"))
            {
                // Example: "C:\site\a.dll" is copied to "C:\site\bin\a.dll".
                var destinationFile = binFolder + "\\" + file.Substring(file.LastIndexOf("\\", StringComparison.OrdinalIgnoreCase) + 1);
                File.Copy(file, destinationFile, true);
            }
        }

        private Uri MakeListenerUri(string virtualPath)
        {
            var listenerUri = new Uri(this.Configuration.ServiceBaseAddress, new Uri(virtualPath, UriKind.Relative));
            return listenerUri;
        }

        private void HandleIncomingRequest(HttpRequestEventArgs requestEventArgs)
        {
            IHttpListenerRequest request = requestEventArgs.RequestContext.Request;
            IDictionary<string, WebHostConfiguration> webHostConfigurations = this.Configuration.GetEndpoints();
            // Keys are tried longest first and each is matched without its last character, so an
            // endpoint "/admin/" matches "/admin", "/admin/x" and "/admin?y". With endpoints
            // "/admin/" and "/admin/api/", the request "/admin/api/x" goes to "/admin/api/". A
            // request matching no endpoint returns without touching the response.
            string vPath = webHostConfigurations.Keys.OrderByDescending(x => x.Length).FirstOrDefault(path => request.Url.PathAndQuery.StartsWith(path.Substring(0, path.Length - 1), StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(vPath))
            {
                return;
            }

            if (!string.IsNullOrEmpty(this._adminGroupName))
            {
                var requestUser = requestEventArgs.RequestContext.User;
                if (requestUser != null)
                {
                    var isInGroup = PrincipalChecker.IsGroupMember(requestUser, this._adminGroupName);
                    var isLocalSystemAdmin = PrincipalChecker.IsAdministrator(requestUser);
                    var isLocalSystem = PrincipalChecker.IsLocalSystemAccount(requestUser);

                    // Access is granted to the local system account, or to a user who is both in
                    // the admin group and a local administrator; everyone else gets a 401 with a
                    // short message.
                    if ((!isInGroup || !isLocalSystemAdmin) && !isLocalSystem)
                    {
                        requestEventArgs.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                        var writer = new StreamWriter(requestEventArgs.ResponseStream);
                        writer.WriteLine("User '{0}' is not a member of the designated admin group", requestUser.Identity.Name);
                        writer.Flush();
                        requestEventArgs.Response.Close();
                        return;
                    }
                }
                else if (this.Configuration.AuthenticationSchemes != AuthenticationSchemes.Anonymous)
                {
                    // A missing user is allowed only when the only authentication scheme is
                    // Anonymous.
                    throw new SecurityException(ServiceHostImplementationLocalization.AccessDeniedIdentityIsNullExceptionString);
                }
            }

            var connection = new WebConnection(requestEventArgs.RequestContext);

            WebHostConfiguration webHostConfiguration = webHostConfigurations[vPath];
            WebHost host = this.GetHost(webHostConfiguration);
            // The host is null during shutdown or when host creation threw
            // InvalidOperationException; the client then gets a 500.
            if (host == null)
            {
                requestEventArgs.RequestContext.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                requestEventArgs.Response.Close();
                return;
            }

            if (this._customResponseHeaders != null)
            {
                foreach (var responseHeader in this._customResponseHeaders)
                {
                    requestEventArgs.Response.Headers.Set(responseHeader.Key, responseHeader.Value);
                }
            }

            host.ProcessRequest(connection);
        }

        private WebHost GetHost(WebHostConfiguration config)
        {
            if (this._shutdownInProgress)
            {
                return null;
            }

            try
            {
                // GetOrAdd can run the factory more than once under concurrent first requests, and
                // only one result is stored. Only InvalidOperationException is caught, so a
                // DirectoryNotFoundException from VerifyServerConfiguration reaches the listener
                // callback.
                return this._hosts.GetOrAdd(config.AppId, appId => this.CreateHost(config, appId));
            }
            catch (InvalidOperationException e)
            {
                this._logger.ErrorException(e, "Failed to create web host");
                return null;
            }
        }

        private WebHost CreateHost(WebHostConfiguration config, string appId)
        {
            this.VerifyServerConfiguration(config);
            // CreateObject creates the WebHost inside the ASP.NET application identified by appId,
            // rooted at the configured virtual and physical paths.
            var host = (WebHost)this._appManager.CreateObject(appId, typeof(WebHost), config.VirtualPath, config.PhysicalPath, false);
            host.Configure(this, appId, this.Port, config.VirtualPath, config.PhysicalPath, config.RequireAuthentication, config.DisableDirectoryListing);
            return host;
        }

        private void VerifyServerConfiguration(WebHostConfiguration config)
        {
            if (!Directory.Exists(config.PhysicalPath))
            {
                // Falls back to a "coreadmin" folder beside the executing assembly, and throws
                // only when that folder is also missing.
                var defaultPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, "coreadmin");
                if (!Directory.Exists(defaultPath))
                {
                    throw new DirectoryNotFoundException(ServiceHostImplementationLocalization.PhysicalPathCannotBeFoundExceptionString);
                }

                this._logger.Error("Web server path '{0}' is invalid. Using default path '{1}'", config.PhysicalPath, defaultPath);
                // Changing config.PhysicalPath means CreateHost, which runs next, creates the host
                // on the fallback path.
                config.PhysicalPath = defaultPath;
            }

            // Make sure the bin subfolder exists and files are configured accordingly
            this.SetupPhysicalDirectory(config);
        }

        private void ObtainProcessToken()
        {
            // Only a failure to impersonate is tolerated. Failures of the calls after it throw
            // Win32Exception with the error code.
            if (!NativeMethods.ImpersonateSelf(SecurityImpersonation))
            {
                // ignore failures impersonating self
                // possible valid failure is if the call is being made by system services
                return;
            }

            // save a reference to the current thread token while impersonating self
            // this will either be the actual security context or self if running under system
            bool success = NativeMethods.OpenThreadToken(NativeMethods.GetCurrentThread(), TokenAllAccess, true, out this._processToken);
            // The last error is read right after each native call, before any other call can
            // overwrite it.
            int errorCode = Marshal.GetLastWin32Error();
            if (!success)
            {
                throw new Win32Exception(errorCode);
            }

            success = NativeMethods.RevertToSelf();
            errorCode = Marshal.GetLastWin32Error();
            if (!success)
            {
                throw new Win32Exception(errorCode);
            }

            // Read after RevertToSelf, so this is the process identity and not the impersonated
            // thread identity.
            this._processUser = WindowsIdentity.GetCurrent().Name;
        }

        private void Dispose(bool disposing)
        {
            // Runs once: it shuts down the listener and every host, then every application of the
            // ApplicationManager, and drops the reference to it.
            if (disposing && !this._disposed)
            {
                this.Shutdown();

                if (this._appManager != null)
                {
                    this._appManager.ShutdownAll();
                    this._appManager = null;
                }

                this._disposed = true;
            }
        }
    }
}

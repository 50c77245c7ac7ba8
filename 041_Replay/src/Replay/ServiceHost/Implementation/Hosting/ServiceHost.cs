/*
 * Hosts management services over HTTP without a WCF service host. Registered services are grouped
 * by the URI prefix in each contract's ManagementServiceAttribute when StartListening creates a
 * listener from the factory. Each request is matched to a contract method by its WebGet or
 * WebInvoke URI template and HTTP verb, and the match is cached per verb and path. The host then
 * authenticates and authorizes the caller and binds arguments from the template, the request body
 * or buffered streams. It invokes the method by reflection and serializes the result with a
 * DataContractSerializer. Failures are logged, and for ordinary requests they become a serialized
 * ServerError with a mapped status code, while request and scheme-selection timings go to
 * performance loggers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Authentication;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Virtualization.VddkApi;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Implementation.Configuration;
using Replay.ServiceHost.Implementation.Resources;
using ServiceHost.InMemoryHosting.AsyncCachedExecution;
using WCFClientBase;
using NDC = Replay.Logging.NDC;
using System.Text;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Implementation of IServiceHost interface which provides a hosting environment for WCF-free services
    /// </summary>
    public class ServiceHost : IServiceHost, IDisposable
    {
        #region Constants

        /// <summary>
        /// Configuration parameters will be read under context of this name
        /// </summary>
        public const string ConfigurationName = "serviceHost";

        /// <summary>
        /// Default value for max number of allowed connections by .Net Framework
        /// </summary>
        public const int DefaultConnectionLimit = 100;

        /// <summary>
        /// Lifetime of a cached request-to-method resolution, in seconds; every cache hit resets
        /// the expiry to now plus this value, so an entry only expires after an hour without use.
        /// </summary>
        public const int ServiceMethodCacheTimeout = 3600 /* seconds */;

        /// <summary>
        /// Threshold above which request handling or authentication scheme selection is logged as a
        /// performance warning, in addition to the regular trace.
        /// </summary>
        public static readonly TimeSpan TooLong = TimeSpan.FromSeconds(10);

        #endregion

        #region Members and Fields



        /// <summary>
        /// Every registered service in registration order; StartListening refuses to start while it
        /// is empty and rebuilds the prefix index from it on each start.
        /// </summary>
        private readonly List<IManagementService> _servicesToLoad = new List<IManagementService>();

        /// <summary>
        /// Index from absolute URI path prefix (trailing slash trimmed) to the services whose
        /// contracts declare that prefix; filled only by StartListening, so lookups and
        /// GetServiceUris find nothing before the host first starts.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<IManagementService>> _activeServices =
            new ConcurrentDictionary<string, List<IManagementService>>();
        private readonly ManagementCallWrapper _managementCallWrapper = new ManagementCallWrapper();
        /// <summary>
        /// Caches ServiceMethodInfoContainer entries keyed by HTTP verb plus path and query, capped
        /// at one megabyte, so repeated calls skip the reflection scan in FindMethodInServices.
        /// </summary>
        private readonly MemoryCache _serviceMethodCache = new MemoryCache(ConfigurationName, new NameValueCollection { { "cacheMemoryLimitMegabytes", "1" }, { "physicalMemoryLimitPercentage", "100" } });
        /// <summary>
        /// One serializer per type, shared across requests; GetOrAdd keeps it thread-safe when
        /// several requests ask for the same type at once.
        /// </summary>
        private readonly ConcurrentDictionary<Type, DataContractSerializer> _serializers = new ConcurrentDictionary<Type, DataContractSerializer>();

        private readonly IConfigurationService _config;
        private readonly IListenerServiceFactory _listenerServiceFactory;

        /// <summary>
        /// Relative prefix resolved against the configured base address to form ServiceBaseUri and
        /// every registered service key.
        /// </summary>
        private readonly Uri _urlPrefix;
        /// <summary>
        /// When null or empty the administrator checks in both request handlers are skipped
        /// entirely; only whether it is set matters, as the check itself goes through
        /// PrincipalChecker.IsAdministrator.
        /// </summary>
        private readonly string _adminGroupName;
        private readonly int _connectionLimit;
        /// <summary>
        /// Replaced by a new listener on every StartListening; null until the first start, which
        /// the activity properties and StopListening treat as not listening.
        /// </summary>
        private IListenerService _listenerService;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private static readonly ILogger _performanceLogger = LoggerFactory.Instance.GetLogger(string.Format(CultureInfo.InvariantCulture, "Performance.{0}", _logger.Name));
        /// <summary>
        /// Per service type performance loggers shared by all hosts; a plain Dictionary, so every
        /// access goes through the lock in GetPerformanceLoggerForService.
        /// </summary>
        private static readonly Dictionary<Type, ILogger> _loggers = new Dictionary<Type, ILogger>();

        private volatile bool _disposed;
        /// <summary>
        /// Handed to the listener only inside StartListening, so a hook registered afterwards takes
        /// effect on the next start or restart.
        /// </summary>
        private Func<Exception, ServerError> _errorHook;
        #endregion

        #region Constructors

        /// <summary>
        /// Wraps the string prefix as a relative Uri, so it must not be an absolute address.
        /// </summary>
        public ServiceHost(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, string urlPrefix, string adminGroupName, int connectionLimit) 
            : this(config, listenerServiceFactory, new Uri(urlPrefix, UriKind.Relative), adminGroupName, connectionLimit)
        {
        }

        /// <summary>
        /// Constructor without admin group name -- does not authenticate
        /// </summary>
        /// <param name="config">Our configuration service implementation</param>
        /// <param name="listenerServiceFactory">Service factory specific for selected listener type</param>
        /// <param name="urlPrefix">Prefix value for current application -- used in generation of uris</param>
        public ServiceHost(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, string urlPrefix) 
            : this(config, listenerServiceFactory, new Uri(urlPrefix, UriKind.Relative), null, DefaultConnectionLimit)
        {
        }

        /// <summary>
        /// Same as the fuller overload but with no authenticator, so AuthenticateUser never checks
        /// passwords.
        /// </summary>
        public ServiceHost(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, Uri urlPrefix, string adminGroupName, int connectionLimit) 
            : this(config, listenerServiceFactory, urlPrefix, adminGroupName, connectionLimit, null)
        {
        }

        public ServiceHost(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, string urlPrefix, string adminGroupName, int connectionLimit, IServiceHostAuthenticator authenticator)
            : this(config, listenerServiceFactory, new Uri(urlPrefix, UriKind.Relative), adminGroupName, connectionLimit, authenticator)
        {
        }

        public ServiceHost(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, string urlPrefix, int connectionLimit, IServiceHostAuthenticator authenticator)
            : this(config, listenerServiceFactory, new Uri(urlPrefix, UriKind.Relative), null, connectionLimit, authenticator)
        {
        }

        /// <summary>
        /// Stores settings and copies only the authenticator's delegate; the last step may raise
        /// the process-wide connection limit, so building a host has a global effect on outgoing
        /// HTTP connections.
        /// </summary>
        public ServiceHost(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, Uri urlPrefix, string adminGroupName, int connectionLimit, IServiceHostAuthenticator authenticator)
        {
            _config = config;
            _listenerServiceFactory = listenerServiceFactory;

            _urlPrefix = urlPrefix;
            _adminGroupName = adminGroupName;

            _connectionLimit = connectionLimit;

            if (authenticator != null)
                Authenticator = authenticator.Authenticator;

            SetServicePointConfiguration();
        }

        #endregion

        #region IServiceHost implementation

        /// <summary>
        /// Returns configuration information for this service host
        /// </summary>
        public virtual ServiceHostConfiguration Configuration
        {
            // Reads the stored settings, or rebuilds defaults when nothing is stored or the
            // installer's Port parameter is present and marked unused for the service port; the
            // result is written back on every read, so each access touches storage.
            get
            {
                ServiceHostConfiguration config;
                var success = _config.TryReadSingleSetting(ConfigurationName, out config);

                // Reading installer parameters takes precedence over stored settings: if the
                // installer still holds an unused service port, the stored configuration is
                // discarded and replaced by defaults with that port.
                if ((_config.IsExistingInstallerParameter("Port") && _config.IsUnusedInstallerParameter("Port", (int)VMwareProxyPortUsageFlags.ServicePort)) || !success)
                {
                    config = new ServiceHostConfiguration();

                    var port = _config.GetInstallerParameter<int>("Port", (int)VMwareProxyPortUsageFlags.ServicePort);

                    // Out-of-range ports fall back to 8006; for example 0 or 70000 both end up as
                    // 8006, while 8443 is kept.
                    if (port <= 0 || port > UInt16.MaxValue) port = 8006;
                    
                    // Only the port of the default base address is replaced; scheme, host and path
                    // come from a fresh ServiceHostConfiguration.
                    var builder = new UriBuilder(config.ServiceBaseAddress);
                    builder.Port = port;

                    config.ServiceBaseAddress = builder.Uri;
                }
                                
                _config.WriteSingleSetting(ConfigurationName, config);
                return config;
            }
            // Persists the new settings and, when a listener is active, restarts it through
            // StartListening, which stops the old listener and creates a new one from the updated
            // configuration.
            set
            {
                _config.WriteSingleSetting(ConfigurationName, value);

                // restart listener if currently listening
                if (_listenerService != null)
                    if (_listenerService.Listening) 
                        StartListening();
            }
        }

        /// <summary>
        /// Returns base uri for this service host
        /// </summary>
        public Uri ServiceBaseUri
        {
            get
            {
                return new Uri(GetBaseUri(), _urlPrefix);
            }
        }

        /// <summary>
        /// Time when last activity was registered for this service host
        /// </summary>
        public DateTime LastAccessTime
        {
            // Before any listener exists this reports the current time, so a host that never
            // started always looks freshly active.
            get { return _listenerService == null ? DateTime.UtcNow : _listenerService.LastAccessTime; }
        }

        /// <summary>
        /// Activity interval of service host
        /// </summary>
        public TimeSpan ActivityInterval
        {
            get { return _listenerService == null ? TimeSpan.Zero : _listenerService.ActivityInterval; }
        }

        public IEnumerable<IManagementService> RegisteredServices
        {
            // Exposes the registration list directly; a service whose type implements several
            // service contracts appears once per contract.
            get { return _servicesToLoad; }
        }

        /// <summary>
        /// Username/password-based authenticator function
        /// </summary>
        protected Func<IManagementService, string, string, bool> Authenticator
        {
            get;
            set;
        }

        protected virtual ILogger Logger
        {
            get { return _logger; }
        }

        public void RegisterErrorHook(Func<Exception, ServerError> errorHook)
        {
            // Stored rather than applied: StartListening passes it to the listener, which receives
            // it with the one-way and ordinary request callbacks.
            _errorHook = errorHook;
        }

        /// <summary>
        /// Finds every prefix key whose service list holds this exact instance (reference
        /// comparison) and resolves each key against the base address; because keys are absolute
        /// paths they replace the base path rather than append to it.
        /// </summary>
        public Uri[] GetServiceUris(IManagementService svc)
        {
            var uris = _activeServices
                .Keys.Select(key => new { key, services = _activeServices[key] })
                .SelectMany(entry => entry.services, (entry, service) => new { entry, service })
                .Where(pair => pair.service == svc)
                .Select(pair => new Uri(GetBaseUri(), pair.entry.key)).ToList();

            // An empty result means either the service was never registered or StartListening has
            // not yet built the index.
            if (uris.Count == 0)
                throw new ArgumentException(ServiceHostImplementationLocalization.TheSpecifiedServiceIsNotRegisteredWithThisHostOrTheHostIsNotStartedYetExceptionString, "svc");
            
            return uris.ToArray();           
        }

        /// <summary>
        /// Only rewrites configuration when the port actually changes; the Configuration setter
        /// then restarts the listener if it is listening, so a running host moves to the new port
        /// immediately.
        /// </summary>
        public void BindToPort(int port)
        {
            var configuration = Configuration;

            if (port != configuration.ServiceBaseAddress.Port)
            {
                configuration.AssignServiceBaseAddress(port, null);
                Configuration = configuration;   
            }
        }

        /// <summary>
        /// Starts listening for incoming requests
        /// </summary>
        /// <exception cref="NoServicesLoadedException">if no services were loaded into this host</exception>
        public void StartListening()
        {
            // Makes StartListening double as a restart, used by the Configuration setter and by
            // the accept-failure handler below.
            StopListening();

            if (_servicesToLoad.Count == 0)
                throw new NoServicesLoadedException();

            // Listener address and request processor settings are taken from freshly read
            // configuration, so the current stored settings apply at each start.
            _listenerService = _listenerServiceFactory.CreateListenerService(ServiceBaseUri, Configuration.RequestProcessorConfiguration);
            // Allows NTLM, Basic and anonymous at listener level; the per-request choice among
            // them comes from AuthenticationSchemeSelector.
            _listenerService.AuthenticationSchemes = AuthenticationSchemes.Ntlm | AuthenticationSchemes.Basic | AuthenticationSchemes.Anonymous;
            _listenerService.AuthenticationSchemeSelector = AuthenticationSchemeSelector;
            _listenerService.BasicPassword = _listenerServiceFactory.BasicPassword;
            // Restarts itself when accepting fails, which builds a new listener and re-indexes
            // services through this same method.
            _listenerService.AcceptRequestsFailed += (exception) =>
                                                     	{
                                                     		_logger.Warn("Listener has failed to accept new requests and will be restarted.");
                                                     		StartListening();
                                                     	};
            _listenerService.StartListening(HandleIncomingRequest, _errorHook, HandleIncomingOneWayRequest);

            // for fairly fast searching purposes, we will group services, keyed by the uriprefix they handle
            _activeServices.Clear();
            foreach (var service in _servicesToLoad)
            {
                var serviceContracts = GetServiceContracts(service.GetType());
                foreach (var serviceContract in serviceContracts)
                {
                    var attributes = serviceContract.GetCustomAttributes(typeof(ManagementServiceAttribute), false);
                    var key = new Uri(new Uri(GetBaseUri(), _urlPrefix), ((ManagementServiceAttribute)attributes[0]).UriPrefix).AbsolutePath.TrimEnd('/');
                    // Several services may share a prefix; they are kept in registration order and
                    // FindMethodInServices tries them in that order.
                    if (_activeServices.Keys.Contains(key))
                        _activeServices[key].Add(service);
                    else
                        _activeServices[key] = new List<IManagementService> { service };                        
                }
            }
        }

        /// <summary>
        /// Stops listening for incoming requests
        /// </summary>
        public void StopListening()
        {
            if (_listenerService != null)
                if (_listenerService.Listening)
                    _listenerService.StopListening();
        }

        /// <summary>
        /// Registers a service
        /// </summary>
        /// <param name="svc">Service instance to be registered</param>
        public virtual void RegisterService(IManagementService svc)
        {
            // Accepts only services whose interfaces include at least one
            // ServiceContract-attributed contract, each carrying ManagementServiceAttribute; the
            // first contract without the attribute aborts with NotSupportedException.
            var serviceType = svc.GetType();
            Logger.Debug("Service {0} registering", serviceType);

            var serviceContracts = GetServiceContracts(serviceType);
            if (!serviceContracts.Any())
                throw new NotSupportedException(ServiceHostImplementationLocalization.ServiceMustImplementServiceContractExceptionString);

            foreach (var serviceContract in serviceContracts)
            {
                var attributes = serviceContract.GetCustomAttributes(typeof(ManagementServiceAttribute), false);

                if (attributes.Length == 0)
                {
                    throw new NotSupportedException(ServiceHostImplementationLocalization.ServiceDoesNotHaveManagementserviceAttributeExeptionString);
                }

                // Added once per qualifying contract, so a service with two contracts is listed
                // twice; if a later contract fails the attribute check, earlier additions stay in
                // the list.
                _servicesToLoad.Add(svc);
            }

            Logger.Debug("Service {0} registered", serviceType);
        }

        /// <summary>
        /// Disposes resources of this service host
        /// </summary>
        public void Dispose()
        {
            // Releases resources once; later calls are no-ops because of the disposed flag.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles an incoming one way request
        /// </summary>
        /// <param name="eventArgs">Event data for handling a one-way request</param>
        protected virtual void HandleIncomingOneWayRequest(IHttpOneWayRequestEventArgs eventArgs)
        {
            // One-way requests have no response to write, so every failure, including
            // authorization failures, ends only in the error log.
            try
            {
                MethodInfo executingMethod;
                IManagementService executingService;
                UriTemplateMatch templateMatch;
                Type serviceContract;

                // Resolution goes through the per-verb-and-path cache first and the full contract
                // scan second.
                GetExecutingMethod(eventArgs.Uri, eventArgs.HttpMethod, out executingMethod, out executingService, out templateMatch, out serviceContract);

                if (executingMethod == null) throw new MissingMethodException(ServiceHostImplementationLocalization.MethodNotFoundForThisRequestExceptionString);

                if (executingService != null)
                {
                    // Throws AuthenticationException for a bad Basic password when an
                    // authenticator is configured; it is caught and logged below.
                    AuthenticateUser(executingService, eventArgs.User);

                    // Rejects only anonymous Windows identities; a null user passes this check and
                    // is handled by the admin group branch.
                    if (!IsUserAuthorized(eventArgs.User))
                        throw new SecurityException(string.Format(CultureInfo.InvariantCulture, "User '{0}' is not authorized to perform WCF calls", eventArgs.User.Identity.Name));

                    if (!String.IsNullOrEmpty(_adminGroupName))
                    {
                        if (eventArgs.User != null)
                        {
                            if (!PrincipalChecker.IsAdministrator(eventArgs.User))
                                throw new SecurityException(string.Format(CultureInfo.InvariantCulture,"User '{0}' is not authorized to perform WCF calls because it is not in Administrators group", eventArgs.User.Identity.Name));
                        }
                        else
                        {
                            // Without a user the request is allowed only if the anonymous scheme
                            // is what applies: the service's own per-method choice if it
                            // implements IAuthenticationSchemeSelector, otherwise the configured
                            // scheme.
                            var schemeSelector = executingService as IAuthenticationSchemeSelector;
                            if (schemeSelector != null)
                            {
                                MemoryStream memoryStream;
                                MemoryStream responseStream;

                                var args = new AuthenticationSchemeArgs(eventArgs);
                                // Arguments are bound without request data, so only URI-template
                                // strings are filled and body or stream parameters are null when
                                // the selector sees them.
                                var parameters = GetFunctionParameters(executingMethod, null, templateMatch, out memoryStream, out responseStream);
                                var authenticationScheme = schemeSelector.SelectAuthenticationScheme(args, serviceContract, executingMethod, parameters);
                                if (authenticationScheme != AuthenticationSchemes.Anonymous)
                                    throw new SecurityException(ServiceHostImplementationLocalization.AccessDeniedIdentityIsNullExceptionString);
                            }
                            else
                            {
                                // Must equal Anonymous exactly; a combined value such as Ntlm or
                                // Anonymous does not pass.
                                if (Configuration.AuthenticationSchemes != AuthenticationSchemes.Anonymous)
                                    throw new SecurityException(ServiceHostImplementationLocalization.AccessDeniedIdentityIsNullExceptionString);
                            }
                        }
                    }

                    ExecuteOneWayRequest(eventArgs, executingMethod, executingService, templateMatch);
                }

            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "One Way call has failed");
            }
        }

        /// <summary>
        /// Processes an incoming http request
        /// </summary>
        /// <param name="eventArgs">Event data for handling the http request</param>
        protected virtual void HandleIncomingRequest(IHttpRequestEventArgs eventArgs)
        {
            // Handles an ordinary request end to end: resolve the method, authenticate, authorize,
            // execute, close the response; any exception is turned into an error response and
            // timing is always logged.
            _logger.Trace("Service host handling incoming request '{0}' from '{1}'", eventArgs.RequestContext.Request.Url, eventArgs.RequestContext.Request.RemoteEndPoint);

            var stopwatch = new Stopwatch();
            stopwatch.Start();

            var request = eventArgs.RequestContext.Request;
            // Client endpoint as address:port, used in the diagnostic context, performance logs
            // and error messages.
            var clientAddress = String.Format(CultureInfo.InvariantCulture, "{0}:{1}", request.RemoteEndPoint.Address, request.RemoteEndPoint.Port);
            var requestorIdentity = String.Empty;

            // State that we need to keep around so that we can report in case of exception
            IManagementService executingService = null;
            MethodInfo executingMethod = null;

            var requestUri = request.Url.ToString();
            // Pushes request URI and client address into the nested diagnostic context so every
            // log entry made during this request carries them; the using blocks pop them when
            // handling ends.
            using (NDC.PushNameValuePair("RequestUri", requestUri))
            using (NDC.PushNameValuePair("ClientAddress", clientAddress))
            try
            {
                Type serviceContract;
                UriTemplateMatch templateMatch;

                // Figure out what method is going to be executed by this service host
                GetExecutingMethod(request.Url, request.HttpMethod, out executingMethod, out executingService, out templateMatch, out serviceContract);

                if (executingMethod == null) throw new MissingMethodException(ServiceHostImplementationLocalization.MethodNotFoundForThisRequestExceptionString);

                if (executingService != null)
                {
                    using (NDC.PushNameValuePair("Service", executingService.GetType().FullName))
                    using (NDC.PushNameValuePair("Method", executingMethod.Name))
                    {
                        // Makes the request context available to the service method for the
                        // duration of the call; the finally block clears it even when
                        // authentication or execution throws.
                        ServiceHostContext.SetCurrent(eventArgs.RequestContext);

                        _logger.Trace("Preparing invocation of method '{0}' on service '{1}'", executingMethod.Name, executingService.GetType().FullName);

                        try
                        {
                            AuthenticateUser(executingService, eventArgs.RequestContext.User);

                            if (!IsUserAuthorized(eventArgs.RequestContext.User))
                            {
                                // Anonymous Windows callers get 401 with an empty body; returning
                                // here still runs the outer finally, so timing is still logged.
                                eventArgs.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                                eventArgs.Response.Close();
                                return;
                            }

                            if (!String.IsNullOrEmpty(_adminGroupName))
                            {
                                if (eventArgs.RequestContext.User != null)
                                {
                                    if (!PrincipalChecker.IsAdministrator(eventArgs.RequestContext.User))
                                    {
                                        eventArgs.Response.StatusCode = (int) HttpStatusCode.Unauthorized;
                                        // The writer is flushed but not disposed, so the response
                                        // stream stays open for Response.Close.
                                        var writer = new StreamWriter(eventArgs.ResponseStream);
                                        writer.WriteLine("User '{0}' is not a member of the designated admin group", eventArgs.RequestContext.User.Identity.Name);
                                        writer.Flush();
                                        eventArgs.Response.Close();
                                        return;
                                    }    
                                }
                                else
                                {
                                    // Same anonymous-access rule as for one-way calls: a null user
                                    // is admitted only when the applicable scheme is exactly
                                    // Anonymous, otherwise a SecurityException leads to an error
                                    // response.
                                    var schemeSelector = executingService as IAuthenticationSchemeSelector;
                                    if (schemeSelector != null)
                                    {
                                        MemoryStream memoryStream;
                                        MemoryStream responseStream;

                                        var parameters = GetFunctionParameters(executingMethod, null, templateMatch, out memoryStream, out responseStream);
                                        var authenticationScheme = schemeSelector.SelectAuthenticationScheme(new AuthenticationSchemeArgs(request), serviceContract, executingMethod, parameters);
                                        if (authenticationScheme != AuthenticationSchemes.Anonymous)
                                            throw new SecurityException(ServiceHostImplementationLocalization.AccessDeniedIdentityIsNullExceptionString);
                                    }
                                    else
                                    {
                                        if (Configuration.AuthenticationSchemes != AuthenticationSchemes.Anonymous)
                                            throw new SecurityException(ServiceHostImplementationLocalization.AccessDeniedIdentityIsNullExceptionString);
                                    }
                                }
                            }

                            // Runs only after all checks pass; exceptions from the service surface
                            // here wrapped in TargetInvocationException by reflection and are
                            // unwrapped by WriteErrorResponse.
                            ExecuteRequest(eventArgs, executingMethod, executingService, templateMatch);
                        }
                        finally
                        {
                            ServiceHostContext.ClearCurrent();
                        }

                        _logger.Trace("Completed invocation of method '{0}' on service '{1}'", executingMethod.Name, executingService.GetType().FullName);
                    }
                }

                // Flush all data and close response stream, any output stream should already be
                // closed, Response.Close does not dispose or close any streams created outside of
                // the context object, the lifetime of the response stream still needs to be managed
                eventArgs.Response.Close();
            }
            catch (Exception ex)
            {
                // Try to identify the calling client
                var identity = IdentifyRequestor(eventArgs);
                // Falls back to the identity of the host process when the request carries no user,
                // so the logged identity may be the server's own account.
                if (identity != null && identity.IsAuthenticated)
                    requestorIdentity = String.Format(CultureInfo.InvariantCulture, "{0}:{1}", identity.AuthenticationType, identity.Name);

                WriteErrorResponse(ex, eventArgs, clientAddress, requestorIdentity, executingService, executingMethod);

                // output stream should always be closed (not disposed), by the creator of the
                // stream in this case since, we created the output stream here, it must be closed here
                try
                {
                    // Closing can fail when the client has already disconnected; that case is only
                    // traced.
                    eventArgs.ResponseStream.Flush();
                    eventArgs.Response.Close();
                }
                catch (InvalidOperationException opex)
                {
                    _logger.TraceException(opex, "Connection closed before all bytes written.");
                }
            }
            finally
            {
                // Runs on success, error and early return alike, so every request gets a timing
                // entry in the general performance log and, when a service was resolved, in that
                // service's own log.
                stopwatch.Stop();

                var elapsed = stopwatch.Elapsed;
                _performanceLogger.Trace("{0} {1} from {2} took {3}", request.HttpMethod, request.Url, clientAddress, elapsed);
                if (executingService != null)
                    GetPerformanceLoggerForService(executingService).Trace("{0} {1} to {2}.{3} took {4}",
                        request.HttpMethod, request.Url, executingService.GetType().FullName,
                        (executingMethod != null ? executingMethod.Name : "(null)"), elapsed);
                if (elapsed > ServiceHost.TooLong)
                    _performanceLogger.Warn("{0} {1} from {2} took {3}, which is too long.  There may be a performance issue with this call to {4}.{5}", request.HttpMethod,
                        request.Url, clientAddress,
                        elapsed, executingService != null ? executingService.GetType().FullName : "(null)",
                        executingMethod != null ? executingMethod.Name : "(null)");
            }
        }

        /// <summary>
        /// Writes response in case if an error
        /// </summary>
        /// <exception cref="InvalidOperationException">Can be thrown if output stream is closed</exception>
        /// <exception cref="Exception">Can be thrown for general reasons</exception>
        /// <param name="exception">Exception that has caused the service to fail</param>
        /// <param name="eventArgs">Details of the current request being processed</param>
        /// <param name="clientAddress">Address of client performing the request</param>
        /// <param name="identity">The identity of the client authenticated of this request</param>
        /// <param name="executingService">Service that executes this request</param>
        /// <param name="executingMethod">Method that executes this request</param>
        protected virtual void WriteErrorResponse(Exception exception, IHttpRequestEventArgs eventArgs, string clientAddress, string identity, IManagementService executingService, MethodInfo executingMethod)
        {
            // Maps the exception to a status code, logs it with request details and writes a
            // serialized ServerError as the body; failures while doing so are logged and swallowed
            // so the caller can still close the response.
            var actualException = exception;

            try
            {
                // Generate the http return code for calling client
                int httpResponseCode;

                // For methods that return result, exception is thrown as TargetInvocationException, we need to investigate inner exception
                if (exception is TargetInvocationException)
                {
                    // Only exceptions from reflected service methods arrive wrapped; a
                    // WebFaultException thrown by the service keeps its own status, for example
                    // 404, and anything else becomes 500.
                    actualException = exception.InnerException;
                    var webFault = actualException as WebFaultException;
                    if (webFault != null)
                        httpResponseCode = (int)webFault.StatusCode;
                    else
                        httpResponseCode = (int)HttpStatusCode.InternalServerError;
                }
                else if (exception is AuthenticationException)
                    httpResponseCode = (int)HttpStatusCode.Forbidden;
                else
                    httpResponseCode = (int)HttpStatusCode.InternalServerError;

                // Log exception in the logs
                _logger.ErrorException(actualException, "Service Host Error: {0}", GetErrorMessage(actualException, eventArgs, clientAddress, identity, executingService, executingMethod));

                // Write response
                eventArgs.RequestContext.Response.StatusCode = httpResponseCode;

                // if we have a WCF client exception, send the error back to the client
                var clientException = actualException as ClientServerErrorException;
                // Forwards the server error carried by a client exception unchanged, so errors
                // from downstream calls reach this host's caller as they were received.
                var serverError = (clientException != null && clientException.ServerError != null)
                    ? clientException.ServerError
                    : new ServerError(actualException);
                DataContractAdapter.WriteContractToStream(eventArgs, GetSerializer(typeof(ServerError)), serverError);
            }
            catch (InvalidOperationException opex)
            {
                _logger.TraceException(opex, "Exception occurred writing error response, most likely due to a closed Response.");
            }
            catch (Exception ex)
            {
                _logger.WarnException(ex, "Exception occurred setting up error response.");
            }
        }

        /// <summary>
        /// Generates an error message to be logged
        /// </summary>
        /// <param name="exception">Exception that happened on a server while processing a request</param>
        /// <param name="requestEventArgs">Request that was processed</param>
        /// <param name="clientAddress">Address of client performing the request</param>
        /// <param name="identity">The identity of the authenticated client performing the request</param>
        /// <returns>Error message</returns>
        protected static string GetErrorMessage(Exception exception, IHttpRequestEventArgs requestEventArgs, string clientAddress, string identity, IManagementService executingService, MethodInfo executingMethod)
        {
            // Builds a first line with verb, URL and message, followed by one line each for URI,
            // client address and, when known, identity, service type and method name.
            var request = requestEventArgs.RequestContext.Request;

            var message = new StringBuilder();
            message.Append("Service error while handling request ");
            message.AppendFormat(CultureInfo.InvariantCulture, "[{0} {1}]: ", request.HttpMethod, request.Url);
            message.Append(exception.Message);
            message.AppendLine();

            // The request URI repeats the first line's URL on purpose so the detail block can be
            // read on its own.
            AppendErrorMessage(message, "Request Uri: {0}", request.Url.ToString());
            AppendErrorMessage(message, "Client Address: {0}", clientAddress);
            if (!string.IsNullOrEmpty(identity))
                AppendErrorMessage(message, "Identity: {0}", identity);

            if (executingService != null)
                AppendErrorMessage(message, "Service: {0}", executingService.GetType().FullName);

            if (executingMethod != null)
                AppendErrorMessage(message, "Method: {0}", executingMethod.Name);

            return message.ToString();
        }

        /// <summary>
        /// Serializer factory - returns cached or newly created instances
        /// </summary>
        /// <param name="type">Type to get serializer for</param>
        /// <param name="knownTypes">Known types to inform the serializer of</param>
        /// <returns>Requested serializer</returns>
        protected DataContractSerializer GetSerializer(Type type, params Type[] knownTypes)
        {
            // The cache key is the type only, so the known types passed on the first request for a
            // type decide the serializer used for that type afterwards.
            return _serializers.GetOrAdd(type, key => new DataContractSerializer(type, knownTypes));
        }

        /// <summary>
        /// Checks the Basic credentials against the authenticator only when both an authenticator
        /// and a principal exist; otherwise the request passes unchanged.
        /// </summary>
        protected virtual void AuthenticateUser(IManagementService svc, IPrincipal principal)
        {
            _logger.Trace("Authenticating request");
            if (!ReferenceEquals(Authenticator, null) && principal != null)
            {
                // The identity is expected to be an HttpListenerBasicIdentity, the only identity
                // type here that carries the password.
                var basicIdentity = ((HttpListenerBasicIdentity)principal.Identity);

                if (!Authenticator(svc, basicIdentity.Name, basicIdentity.Password))
                {
                    _logger.Error("Got invalid username '{0}' and/or password combination.", basicIdentity.Name);
                    throw new AuthenticationException(ServiceHostImplementationLocalization.InvalidUsernameOrPasswordExceptionString);
                }
            }
            _logger.Trace("Authenticated request");
        }

        #region Private methods

        /// <summary>
        /// Identifies executing method and executing service that is next in line to execute the specified request
        /// </summary>
        /// <param name="uri">Victim uri to match to method</param>
        /// <param name="httpMethod">Http request to be processed</param>
        /// <param name="executingMethod">Info about method which be executed to process this request</param>
        protected virtual void GetExecutingMethod(Uri uri, string httpMethod, out MethodInfo executingMethod, out IManagementService executingService, out UriTemplateMatch uriTemplate, out Type serviceContract)
        {
            // Create a key based on this url and method
            var cacheKey = GetServiceMethodCacheKey(httpMethod, uri);

            // Attempt to retrieve cached method info.
            var container = _serviceMethodCache.Get(cacheKey) as ServiceMethodInfoContainer;
            // A hit renews the absolute expiry, so entries that keep getting used never expire.
            if (container != null)
            {
                // Update cache expiration
                _serviceMethodCache.Set(cacheKey, container, DateTimeOffset.Now.AddSeconds(ServiceMethodCacheTimeout));
                // Set out params
                executingService = container.Service;
                executingMethod = container.Method;
                uriTemplate = container.Template;
                serviceContract = container.Contract;
                return;
            }

            // No cache entry - find the method.
            FindMethodInServices(uri, httpMethod, out executingMethod, out executingService, out uriTemplate, out serviceContract);

            // If the method was found, cache.
            if (executingService != null)
            {
                // Only successful lookups are cached; unmatched URLs are rescanned on every
                // request.
                _serviceMethodCache.Set(cacheKey, new ServiceMethodInfoContainer(executingService, executingMethod, serviceContract, uriTemplate), DateTimeOffset.Now.AddSeconds(ServiceMethodCacheTimeout));
            }
        }

        /// <summary>
        /// Figures out executing method for the request based on its http method and service methods properties
        /// </summary>
        protected void FindMethodInServices(Uri uri, string httpMethod, out MethodInfo executingMethod, out IManagementService executingService, out UriTemplateMatch uriTemplate, out Type serviceContract)
        {
            // Out values start as null, so when nothing matches the callers see a null method and
            // raise MissingMethodException.
            executingMethod = null;
            executingService = null;
            uriTemplate = null;
            serviceContract = null;

            // Order keys to that most explicit ones are first, then iterate to find a matching method
            var keys = _activeServices.Keys.Where(key => uri.AbsolutePath.StartsWith(key, StringComparison.Ordinal)).OrderByDescending(key => key.Length);

            foreach (var key in keys)
            {
                foreach (var service in _activeServices[key])
                {
                    // This overload does not filter on ServiceContractAttribute, so every
                    // interface other than the two excluded is scanned; methods without WebGet or
                    // WebInvoke simply never match.
                    var serviceContracts = GetServiceContracts(service);
                    
                    foreach (var contract in serviceContracts)
                    {
                        var methods = contract.GetMethods();
                        foreach (var method in methods)
                        {
                            // Reads the method's own attributes on the contract interface, so only
                            // attributes on the contract declaration affect routing, not
                            // attributes on the implementing class.
                            var attributes = method.GetCustomAttributes(false).Where(attr => attr is WebGetAttribute || attr is WebInvokeAttribute);
                            // The first method whose template and verb both match is chosen; if
                            // several methods could match, the order of contracts and of
                            // GetMethods decides.
                            CheckAttributesForMethod(uri, httpMethod, key, method, attributes, out executingMethod, out uriTemplate);
                            if (executingMethod != null)
                            {
                                executingService = service;
                                serviceContract = contract;
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void SetServicePointConfiguration()
        {
            _logger.Debug("Default connection limit is {0}, default security protocol {1}",
                          ServicePointManager.DefaultConnectionLimit, ServicePointManager.SecurityProtocol);

            // Only ever raises the process-wide ServicePointManager limit; for example with the
            // default at 2 and a limit of 100 it becomes 100, but a limit of 1 leaves it
            // unchanged.
            if (_connectionLimit > ServicePointManager.DefaultConnectionLimit)
                ServicePointManager.DefaultConnectionLimit = _connectionLimit;

            _logger.Debug("Now connection limit is {0}, security protocol {1}", ServicePointManager.DefaultConnectionLimit,
                          ServicePointManager.SecurityProtocol);
        }

        /// <summary>
        /// Rejects only anonymous Windows identities; a null principal or a non-Windows identity
        /// such as Basic is treated as authorized.
        /// </summary>
        private bool IsUserAuthorized(IPrincipal principal)
        {
            if (principal != null)
            {
                var winIdentity = principal.Identity as WindowsIdentity;
                if (winIdentity != null)
                {
                    if (winIdentity.IsAnonymous)
                    {
                        Logger.Debug("Anonymous login detected and rejected.");
                        return false;
                    }
                }
            }

            return true;
        }

        private static IIdentity IdentifyRequestor(IHttpRequestEventArgs eventArgs)
        {
            IIdentity identity = null;

            if (eventArgs.RequestContext.User != null)
                identity = eventArgs.RequestContext.User.Identity;

            if (identity == null)
                identity = WindowsIdentity.GetCurrent();

            return identity;
        }

        private static string GetServiceMethodCacheKey(string httpMethod, Uri uri)
        {
            // Verb plus path and query, with no separator; for example GET and
            // /replay/core/items?id=5 give GET/replay/core/items?id=5, so different query strings
            // get separate cache entries.
            return httpMethod + uri.PathAndQuery;
        }

        private static IEnumerable<Type> GetServiceContracts(IManagementService managementService)
        {
            return managementService.GetType().GetInterfaces().Where(sc => sc != typeof(IManagementService) && sc != typeof(IAuthenticationSchemeSelector));
        }

        private static void CheckAttributesForMethod(Uri uri, string httpMethod, string key, MethodInfo method, IEnumerable<object> attributes, out MethodInfo executingMethod, out UriTemplateMatch uriTemplate)
        {
            executingMethod = null;
            uriTemplate = null;

            foreach (var attribute in attributes)
            {
                var get = attribute as WebGetAttribute;
                if (get != null)
                {
                    if (!IsTemplateMatch(uri, key, get.UriTemplate, out uriTemplate)) continue;
                    // WebGet matches only GET requests; the template is checked first so the
                    // template match is available when the verb also matches.
                    if (httpMethod != System.Net.WebRequestMethods.Http.Get) continue;
                    executingMethod = method;
                    return;                           
                }

                var invoke = attribute as WebInvokeAttribute;
                if (invoke != null)
                {
                    if (!IsTemplateMatch(uri, key, invoke.UriTemplate, out uriTemplate)) continue;
                    // The verb must equal WebInvokeAttribute.Method exactly, with ordinal
                    // case-sensitive string comparison.
                    if (httpMethod != invoke.Method) continue;
                    executingMethod = method;
                    return;
                }
            }            
        }

        /// <summary>
        /// Prepares arguments, fills any request stream, invokes the method, then writes any
        /// serialized result followed by any buffered response stream to the client.
        /// </summary>
        private void ExecuteRequest(IHttpRequestEventArgs e, MethodInfo executingMethod, IManagementService executingService, UriTemplateMatch templateMatch)
        {
            _logger.Trace("Executing method {0} on service {1}", executingMethod.Name, executingService.GetType().FullName);

            MemoryStream memoryStream;
            MemoryStream responseStream;
            var parameters = GetFunctionParameters(executingMethod, e, templateMatch, out memoryStream, out responseStream);

            if (memoryStream != null)
            {
                // The MemoryStream is already in the argument array, so copying the body into it
                // and rewinding before the call makes the full body readable by the method from
                // the start.
                e.RequestStream.CopyTo(memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);
            }

            if (executingMethod.ReturnType == typeof(void))
            {
                // Void methods bypass the management call wrapper and write nothing unless they
                // fill a response stream parameter.
                executingMethod.Invoke(executingService, parameters);
            }
            else
            {
                var result = _managementCallWrapper.Execute<object>(executingService, executingMethod, parameters);
                var returnValue = new ManagementMethodCallResult<object>
                {
                    IsCached = result.IsCached,
                    IsDefault = result.IsDefault,
                    Result = result.Result,
                    MethodExecutionStatus = result.MethodExecutionStatus
                };

                Type type;
                object returnResult;
                // When the wrapper reports support for cached calls, the client receives the
                // envelope with cache and status flags; otherwise the raw result is serialized as
                // the declared return type.
                if (result.SupportsCachedCalls)
                {
                    type = returnValue.GetType();
                    returnResult = returnValue;
                }
                else
                {
                    type = executingMethod.ReturnType;
                    returnResult = result.Result;
                }

                // The declared return type is passed as a known type so the envelope, whose Result
                // is typed object, can still serialize the actual value.
                DataContractAdapter.WriteContractToStream(e, GetSerializer(type, executingMethod.ReturnType), returnResult);
            }

            if (responseStream != null)
            {
                // The method's buffered output is rewound and copied after any serialized result,
                // so both go to the client in that order.
                responseStream.Seek(0, SeekOrigin.Begin);
                responseStream.CopyTo(e.ResponseStream);
            }

            _logger.Trace("Finished executing method {0} on service {1}", executingMethod.Name, executingService.GetType().FullName);
        }

        private void ExecuteOneWayRequest(IHttpOneWayRequestEventArgs eventArgs, MethodInfo executingMethod,
            IManagementService executingService, UriTemplateMatch templateMatch)
        {
            // One-way methods must return void; a non-void method fails after its arguments are
            // bound but before anything is invoked.
            var parameters = GetOneWayFunctionParameters(executingMethod, eventArgs, templateMatch);

            if (executingMethod.ReturnType == typeof(void))
            {
                executingMethod.Invoke(executingService, parameters);
            }
            else
            {
                throw new NotSupportedException("Non-void return type is not supported by One Way calls");
            }
        }

        /// <summary>
        /// Matches the request against the template relative to scheme, host, port and the
        /// service's prefix key; any exception while building or matching counts as no match.
        /// </summary>
        private static bool IsTemplateMatch(Uri requestUri, string uriPrefix, string uriTemplate, out UriTemplateMatch match)
        {
            try
            {
                var template = new UriTemplate(uriTemplate);
                match = template.Match(new Uri(requestUri.Scheme + "://" + requestUri.Host + ":" + requestUri.Port +
                                               uriPrefix), requestUri);
                return match != null;
            }
            catch (Exception)
            {
                match = null;
                return false;
            }
        }

        private static void AppendErrorMessage(StringBuilder errorMessage, string name, string value)
        {
            // The name argument is the format string and the value fills its placeholder.
            errorMessage.AppendFormat(CultureInfo.InvariantCulture, name, value);
            errorMessage.AppendLine();
        }

        private Uri GetBaseUri()
        {
            // Each access reads, and writes back, the configuration, so this method touches
            // storage twice per call.
            if (Configuration.ServiceBaseAddress == null)
                throw new NotSupportedException(ServiceHostImplementationLocalization.EachServiceMustHaveBaseAddressExceptionString);

            return Configuration.ServiceBaseAddress;
        }

        /// <summary>
        /// Contracts are interfaces marked with ServiceContractAttribute, excluding the host's own
        /// IManagementService and IAuthenticationSchemeSelector markers.
        /// </summary>
        private static IEnumerable<Type> GetServiceContracts(Type serviceType)
        {
            return serviceType.GetInterfaces()
                .Where(interfaceType => interfaceType != typeof(IManagementService)
                    && interfaceType != typeof(IAuthenticationSchemeSelector)
                    && interfaceType.GetCustomAttributes(typeof(ServiceContractAttribute), false).Any());
        }

        /// <summary>
        /// Called by the listener to pick the authentication scheme for each request before it is
        /// authenticated; a service implementing IAuthenticationSchemeSelector chooses per method,
        /// otherwise the configured scheme applies, and an unresolvable URL throws
        /// MissingMethodException.
        /// </summary>
        private AuthenticationSchemes AuthenticationSchemeSelector(HttpListenerRequest request)
        {
            IManagementService service = null;
            MethodInfo method = null;
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            Logger.Trace("Selecting authentication scheme for {0}", request.Url);

            try
            {
                var requestWrapper = new HttpListenerRequestWrapper(request);
                UriTemplateMatch templateMatch;
                Type serviceContract;

                // Figure out what method and service will execute this request
                GetExecutingMethod(request.Url, request.HttpMethod, out method, out service, out templateMatch, out serviceContract);
                if (method == null) throw new MissingMethodException(ServiceHostImplementationLocalization.MethodNotFoundForThisRequestExceptionString);

                var schemeSelector = service as IAuthenticationSchemeSelector;
                if (schemeSelector != null)
                {
                    MemoryStream memoryStream;
                    MemoryStream responseStream;

                    // Binding without request data yields only URI-template strings, which is all
                    // the selector can inspect at this stage.
                    var parameters = GetFunctionParameters(method, null, templateMatch, out memoryStream, out responseStream);
                    return schemeSelector.SelectAuthenticationScheme(new AuthenticationSchemeArgs(requestWrapper), serviceContract, method, parameters);
                }

                // Service does not implement per-method authentication scheme selection.  Return the
                // configured authentication scheme (the default will be the previous behavior)
                return Configuration.AuthenticationSchemes;
            }
            finally
            {
                stopwatch.Stop();

                var elapsed = stopwatch.Elapsed;
                _performanceLogger.Trace("Selected authentication scheme for request {0} {1} in {2}", request.HttpMethod,
                    request.Url, elapsed);
                if (service != null)
                    GetPerformanceLoggerForService(service).Trace("Selected authentication scheme for request {0} {1} to {2}.{3} in {4}",
                        request.HttpMethod, request.Url, service.GetType().FullName, (method != null ? method.Name : "(null)"), elapsed);
                if (elapsed > ServiceHost.TooLong)
                    _performanceLogger.Warn("Selecting authentication scheme for request {0} {1} took {2}, which is too long",
                        request.HttpMethod, request.Url, elapsed);
            }
        }

        




        /// <summary>
        /// Builds arguments strictly by parameter position: response and request streams become
        /// fresh MemoryStreams, other non-primitive types are read from the body, and strings come
        /// from the URI template. When e is null, stream and body parameters are null.
        /// </summary>
        private object[] GetFunctionParameters(MethodInfo executingMethod, IHttpRequestEventArgs e, UriTemplateMatch templateMatch, out MemoryStream requestStream, out MemoryStream responseStream)
        {
            var signature = executingMethod.GetParameters();
            var parameters = new List<object>();

            requestStream = null;
            responseStream = null;

            if (signature.Length != 0)
            {
                for (var v = 0; v <= signature.Length - 1; v++)
                {
                    var parameter = signature[v];

                    // Fills in parameters by their position
                    // Unfortunately, we can't do simple matching to named template fields because we also support any number of response or request streams
                    // so we follow simple ordering of the underlying method's arguments

                    if (parameter.GetCustomAttributes(typeof(ResponseStreamAttribute), false).Any())
                    {
                        responseStream = e != null ? new MemoryStream() : null;
                        parameters.Add(responseStream);
                        continue;
                    }

                    if (parameter.GetCustomAttributes(typeof(RequestStreamAttribute), false).Any())
                    {
                        requestStream = e != null ? new MemoryStream() : null;
                        parameters.Add(requestStream);
                        continue;
                    }

                    // Each complex parameter reads from the same request body, so more than one
                    // such parameter reads the body again after the first has consumed it.
                    if (!parameter.ParameterType.IsPrimitive && parameter.ParameterType != typeof(string))
                    {
                        parameters.Add(e != null ? DataContractAdapter.ReadContractFromStream(e, GetSerializer(parameter.ParameterType)) : null);
                        continue;
                    }

                    if (parameter.ParameterType == typeof(string))
                    {
                        // The body fallback applies only when the string is the method's sole
                        // parameter; a method with a string and a stream always takes the string
                        // from the template.
                        if (signature.Length == 1 && !templateMatch.BoundVariables.AllKeys.Contains(parameter.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            // This is the WTF moment - if there is only one string parameter being passed to service and it's not mentioned in the url template, then we use message body as parameter
                            if (e == null)
                            {
                                parameters.Add(null);
                                continue;
                            }

                            // Disposing the reader also closes the request stream, so nothing else
                            // can read the body afterwards.
                            using (var reader = new StreamReader(e.RequestStream))
                            {
                                var parameterValue = reader.ReadToEnd();
                                if (string.IsNullOrEmpty(parameterValue))
                                {
                                    parameters.Add(null);
                                }
                                else
                                {
                                    parameters.Add(parameterValue);
                                }
                            }
                        }
                        else
                        {
                            // Values come from the template by parameter name and are decoded with
                            // the shared parameter encoder.
                            parameters.Add(WCFClientBase.ParameterEncoder.Decode(templateMatch.BoundVariables[parameter.Name]));
                        }
                        continue;
                    }
                }
            }

            // Primitive types such as int are handled by no branch above, so a method with one
            // ends up here and is rejected.
            if (parameters.Count != signature.Length)
            {
                throw new NotSupportedException(ServiceHostImplementationLocalization.ParameterCountForServiceCallDoesNotMatchParametersPassedByClientExceptionString);
            }

            // All parameters are ready and properly ordered
            return parameters.ToArray();
        }

        /// <summary>
        /// One-way arguments come only from the payload for complex types and from the URI template
        /// for strings; stream parameters are refused.
        /// </summary>
        private object[] GetOneWayFunctionParameters(MethodInfo executingMethod,
            IHttpOneWayRequestEventArgs eventArgs, UriTemplateMatch templateMatch)
        {
            var signature = executingMethod.GetParameters();
            var parameters = new List<object>();

            if (signature.Length != 0)
            {
                for (var v = 0; v <= signature.Length - 1; v++)
                {
                    var parameter = signature[v];

                    // Fills in parameters by their position
                    // Unfortunately, we can't do simple matching to named template fields
                    // because we also support any number of response or request streams
                    // so we follow simple ordering of the underlying method's arguments

                    if (!parameter.ParameterType.IsPrimitive && parameter.ParameterType != typeof(string))
                    {
                        // Complex arguments are read from the one-way payload rather than from a
                        // request stream.
                        parameters.Add(DataContractAdapter.ReadContractFromStream(eventArgs.Payload, GetSerializer(parameter.ParameterType)));
                        continue;
                    }

                    if (parameter.ParameterType == typeof(string))
                    {
                        parameters.Add(WCFClientBase.ParameterEncoder.Decode(templateMatch.BoundVariables[parameter.Name]));
                        continue;
                    }

                    if (parameter.GetCustomAttributes(typeof(ResponseStreamAttribute), false).Any())
                    {
                        throw new NotSupportedException("Response stream parameter is not supported by One Way calls");
                    }

                    if (parameter.GetCustomAttributes(typeof(RequestStreamAttribute), false).Any())
                    {
                        throw new NotSupportedException("Request stream parameter is not supported by One Way calls");
                    }
                }
            }

            // As with ordinary requests, primitive parameters are never bound, so their presence
            // makes the count differ and the call fails.
            if (parameters.Count != signature.Length)
            {
                throw new NotSupportedException(ServiceHostImplementationLocalization.ParameterCountForServiceCallDoesNotMatchParametersPassedByClientExceptionString);
            }

            // All parameters are ready and properly ordered
            return parameters.ToArray();
        }

        private static ILogger GetPerformanceLoggerForService(IManagementService service)
        {
            var type = service.GetType();
            // Shared static dictionary across threads and host instances, so all lookups and
            // inserts happen under this lock; each service type gets one logger named Performance
            // followed by its full type name.
            lock (_loggers)
            {
                ILogger logger;
                if (!_loggers.TryGetValue(type, out logger))
                {
                    logger = LoggerFactory.Instance.GetLogger("Performance." + type.FullName);
                    _loggers.Add(type, logger);
                }
                return logger;
            }
        }
        #endregion

        #endregion

        #region IDisposable implementation

        private void Dispose(bool disposing)
        {
            // Runs once and only from Dispose; stops listening and releases the method cache and
            // call wrapper.
            if (disposing && !_disposed)
            {
                StopListening();
                _serviceMethodCache.Dispose();
                _managementCallWrapper.Dispose();
                _disposed = true;
            }
        }

        #endregion
    }
}

using System;
using System.Net;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Principal;
using System.ServiceModel.Web;
using System.Linq;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Implementation.Resources;
using WCFClientBase;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Linux host for the management services. Adds Basic-credential checks, maps errors to HTTP
    /// status codes and reads the TLS protocol list from app settings once per instance.
    /// </summary>
    public class ServiceHostLinux : ServiceHost
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly bool _isRecoveryConsole;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceHostLinux"/> class with the specified config service, listener service, url prefix, connection limit and authenticator.
        /// </summary>
        public ServiceHostLinux(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, String urlPrefix, Int32 connectionLimit, IServiceHostAuthenticator authenticator)
            : this(config, listenerServiceFactory, new Uri(urlPrefix, UriKind.Relative), null, connectionLimit, authenticator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceHostLinux"/> class with the specified listener service and url prefix.
        /// </summary>
        public ServiceHostLinux(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, String urlPrefix)
            : this(config, listenerServiceFactory, new Uri(urlPrefix, UriKind.Relative), null, DefaultConnectionLimit)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceHostLinux"/> class with the specified config service, listener service, url prefix, admin username and connection limit.
        /// </summary>
        public ServiceHostLinux(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, Uri urlPrefix, String adminGroupName, Int32 connectionLimit)
            : this(config, listenerServiceFactory, urlPrefix, adminGroupName, connectionLimit, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceHostLinux"/> class with the specified config service, listener service, url prefix, admin username, connection limit and authenticator.
        /// </summary>
        public ServiceHostLinux(IConfigurationService config, IListenerServiceFactory listenerServiceFactory, Uri urlPrefix, String adminGroupName, Int32 connectionLimit, IServiceHostAuthenticator authenticator)
            : base(config, listenerServiceFactory, urlPrefix, adminGroupName, connectionLimit, authenticator)
        {
            // A missing or unparsable "IsAgentRecoveryConsoleInstance" value leaves the flag
            // false, so the host then acts as a normal instance.
            Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["IsAgentRecoveryConsoleInstance"], out _isRecoveryConsole);
            // This sets the process-wide ServicePointManager protocol, so every instance built
            // changes it for all outgoing connections, not just this host.
            SetSecurityProtocol();
        }

        /// <summary>
        /// Rejects the request if it isn't valid according to this instance's Authenticator
        /// </summary>
        protected override void AuthenticateUser(IManagementService svc, IPrincipal principal)
        {
            _logger.Trace("Authenticating request");
            // With no authenticator or no principal the request passes with no check, so only a
            // non-null authenticator enforces credentials.
            if (this.Authenticator != null && principal != null)
            {
                // The cast assumes the listener uses Basic authentication. Any other identity type
                // throws InvalidCastException here rather than a failed login.
                var identity = (HttpListenerBasicIdentity)principal.Identity;
                if (!this.Authenticator.Invoke(svc, identity.Name, identity.Password))
                {
                    // Logging error != good user experience
                    // Log error as trace
                    if (_isRecoveryConsole)
                    {
                        _logger.Trace("Got invalid username '{0}' and/or password combination.", identity.Name);
                    }
                    else
                    {
                        _logger.Error("Got invalid username '{0}' and/or password combination.", identity.Name);
                    }
                    // WriteErrorResponse maps this AuthenticationException to 401 or 403, so a
                    // different exception type would surface as 500.
                    throw new AuthenticationException(ServiceHostImplementationLocalization.InvalidUsernameOrPasswordExceptionString);
                }
            }

            _logger.Trace("Authenticated request");
        }
        /// <summary>
        /// Turns any failure into a status code plus a serialized ServerError body. It must not
        /// throw, since it already runs on the error path.
        /// </summary>
        protected override void WriteErrorResponse(Exception exception, IHttpRequestEventArgs eventArgs, String clientAddress,
            String identity, IManagementService executingService, MethodInfo executingMethod)
        {
            // Reflection calls will be wrapped with a TargetInvocationException, pull the actual error out instead
            // Needed now that when querying the server's interface we can deliberately cause an error if we're running the live DVD version
            Exception actualException = exception;

            try
            {
                Int32 statusCode;

                // Determine the status code the response needs to have
                if (exception is TargetInvocationException)
                {
                    // Reflection dispatch wraps service errors in TargetInvocationException. The
                    // inner exception is the one reported, and a WebFaultException keeps its own
                    // status.
                    actualException = exception.InnerException;

                    if (actualException is WebFaultException)
                    {
                        statusCode = (Int32)((WebFaultException)actualException).StatusCode;
                    }
                    else
                    {
                        statusCode = (int)HttpStatusCode.InternalServerError;
                    }
                }
                else if (exception is AuthenticationException)
                {
                    // This method name is matched as a string, so renaming the contract method
                    // silently changes the status code clients get.
                    if (executingMethod != null && executingMethod.Name == "VerifyConnectWithOptionalAuthentication")
                    {
                        //in WFP 13.0 we changed authentication flow for local agent, there are all cases:
                        //pre 16.0 WFP booted from DVD is expected to return 403
                        //pre 16.0 WFP booted from USB is expected to return 401
                        //pre 16.0 normall WFP (not booted) is expected to return 401
                        //WFP 16.0 onwards booted from DVD or Recovery console is expected to return 403
                        //WFP 16.0 onwards booted not from DVD is expected to return 401
                        if (_isRecoveryConsole)
                        {
                            // Clients tell a recovery or live boot apart by 403 versus 401. The
                            // message is also replaced so the body names the boot state instead of
                            // a login failure.
                            statusCode = (int)HttpStatusCode.Forbidden;
                            actualException = new InvalidOperationException(ServiceHostImplementationLocalization.BootedFromLiveDVD);
                        }
                        else
                        {
                            statusCode = (int)HttpStatusCode.Unauthorized;
                        }
                        
                    }
                    else
                    {
                        // Failed authentication on any other method gives 403, not 401.
                        statusCode = (int)HttpStatusCode.Forbidden;
                    }
                }
                else
                {
                    statusCode = (int)HttpStatusCode.InternalServerError;
                }

                // Write out the appropriate error
                if (_isRecoveryConsole && executingMethod != null && (executingMethod.Name == "VerifyConnectWithOptionalAuthentication" || executingMethod.Name == "GetCurrent"))
                {
                    _logger.TraceException(actualException, "Service Host Error: {0}", GetErrorMessage(actualException, eventArgs, clientAddress, identity, executingService, executingMethod));
                }
                else
                {
                    _logger.ErrorException(actualException, "Service Host Error: {0}", GetErrorMessage(actualException, eventArgs, clientAddress, identity, executingService, executingMethod));
                }

                // Write out the actual response (set status and write actual exception to stream)
                eventArgs.RequestContext.Response.StatusCode = statusCode;

                // A ServerError the service already built is passed through as is. Otherwise one
                // is built from the exception.
                var clientServerError = actualException as ClientServerErrorException;
                ServerError serverError;
                if (clientServerError != null && clientServerError.ServerError != null)
                {
                    serverError = clientServerError.ServerError;
                }
                else
                {
                    serverError = new ServerError(actualException);
                }

                // Status must be set before this write, because the body write may start sending
                // headers.
                DataContractAdapter.WriteContractToStream(eventArgs, GetSerializer(typeof(ServerError), Array.Empty<Type>()), serverError);
            }
            catch (InvalidOperationException ioe)
            {
                // Most likely means that the response has been closed off, just log the exception
                _logger.TraceException(ioe, "Exception occurred writing error response, most likely due to a closed Response.");
            }
            catch (Exception e)
            {
                // Any other failure while building the response is only logged, so the client may
                // get an incomplete reply.
                _logger.WarnException(e, "Exception occurred setting up error response.");
            }
        }
        
        /// <summary>
        /// Reads a comma-separated, case-insensitive list such as "tls11, tls12" and ORs the
        /// matching flags. Unknown names are skipped.
        /// </summary>
        private static void SetSecurityProtocol()
        {
            var securityProtocolTypeAppSetting = System.Configuration.ConfigurationManager.AppSettings["securityProtocol"] ?? String.Empty;
            string[] securityProtocolTypes = securityProtocolTypeAppSetting.ToUpperInvariant().Split(',');
            int parsedSecurityProtocolType = 0;

            // Split always returns at least one element, so this check is always true and an empty
            // setting yields the single entry "".
            if (securityProtocolTypes.Any())
            {
                foreach (string securityProtocolType in securityProtocolTypes)
                {
                    string trimmedSecProtType = securityProtocolType.Trim();
                    switch (trimmedSecProtType)
                    {
                        case "SSL3":
                            parsedSecurityProtocolType |= (int)SecurityProtocolType.Ssl3;
                            break;

                        case "TLS":
                            parsedSecurityProtocolType |= (int)SecurityProtocolType.Tls;
                            break;

                        case "TLS11":
                            parsedSecurityProtocolType |= (int)SecurityProtocolType.Tls11;
                            break;

                        case "TLS12":
                            parsedSecurityProtocolType |= (int)SecurityProtocolType.Tls12;
                            break;
                    }
                }
            }

            // If no known name matched, the runtime default stays in place instead of being set to
            // zero.
            if (parsedSecurityProtocolType != 0)
            {
                ServicePointManager.SecurityProtocol = (SecurityProtocolType)parsedSecurityProtocolType;
                _logger.Debug("Security protocol type is set to '{0}'.", ServicePointManager.SecurityProtocol);
            }
            else
            {
                _logger.Warn("Configuration parameter 'securityProtocol' is absent, empty or have incorrect value. Using default value of the security protocol type: '{0}'.",
                    ServicePointManager.SecurityProtocol);
            }
        }

        /// <summary>
        /// Overridden to fix the bug with OSMirrorResource service is not being called at the DVD
        /// </summary>
        protected override void GetExecutingMethod(Uri uri, String httpMethod, out MethodInfo executingMethod,
            out IManagementService executingService, out UriTemplateMatch uriTemplate, out Type serviceContract)
        {
            // Searches every registered service directly for the URI and HTTP method match.
            FindMethodInServices(uri, httpMethod, out executingMethod, out executingService, out uriTemplate, out serviceContract);
        }
    }
}

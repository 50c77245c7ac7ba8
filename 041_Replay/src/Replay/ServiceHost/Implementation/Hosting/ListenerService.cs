using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Replay.ServiceHost.Implementation.Certificates;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Logging;
using WCFClientBase;
using HttpListener = System.Net.HttpListener;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// A service for listening to HTTP or HTTPS requests.
    /// This wraps an <see cref="HttpListener"/>. Consumers don't generally instantiate
    /// this directly, and instead use <see cref="ListenerServiceFactory"/>.
    /// </summary>
    public class ListenerService : IListenerService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// GetContext reports this error code when its wait is ended; the accept loop treats it as
        /// a normal exit rather than a failure.
        /// </summary>
        private const int RequestThreadAbortedExceptionCode = 995;
        private readonly ICertificateService _certificateService;
        private readonly IHttpCryptoConfigurationService _httpCryptoService;
        private readonly RequestProcessorConfiguration _requestProcessorConfiguration;

        /// <summary>
        /// Volatile because the accept loop on a pool thread reads the listener while
        /// StartListening and StopListening replace it on the caller's thread.
        /// </summary>
        private volatile HttpListener _listener;
        private CancellationTokenSource _cancellationTokenSource;
        private IListenerServiceRequestProcessor _listenerServiceRequestProcessor;
        private Action<HttpRequestEventArgs> _requestHandler;
        private Func<Exception, ServerError> _errorHandler;
        private DateTime _lastAccessTime;
        /// <summary>
        /// Guards only _lastAccessTime. DateTime is 64 bits, and the lock keeps reads and writes
        /// from different threads from tearing.
        /// </summary>
        private object _lockAccess;
        private volatile bool _listening;

        /// <summary>
        /// Instantiate a ListenerService. Note that listening on https://+:port uri's requires administrator access.
        /// All parameters are mandatory and cannot be null.
        /// </summary>
        /// <param name="certificateService">certificate service used to get certificates to use for HTTPS prefixes.</param>
        /// <param name="httpCryptoService">configuration service for binding certificate to sockets.</param>
        /// <param name="listenerPrefix">prefix of http uri to listen on.</param>
        /// <param name="requestProcessorConfiguration">configuration for request processing</param>
        public ListenerService(
            ICertificateService certificateService,
            IHttpCryptoConfigurationService httpCryptoService,
            Uri listenerPrefix,
            RequestProcessorConfiguration requestProcessorConfiguration)
        {
            // Only the prefix and the configuration are checked. The certificate and crypto
            // services are first used in VerifySslConfiguration, and only for https URIs.
            if (listenerPrefix == null)
            {
                throw new ArgumentNullException("listenerPrefix");
            }
            if (requestProcessorConfiguration == null)
            {
                throw new ArgumentNullException("requestProcessorConfiguration");
            }

            Uri = listenerPrefix;
            // Anonymous is included, so requests without credentials are accepted unless a
            // selector or caller narrows this before StartListening.
            AuthenticationSchemes = AuthenticationSchemes.Ntlm | AuthenticationSchemes.Basic | AuthenticationSchemes.Anonymous;
            _certificateService = certificateService;
            _httpCryptoService = httpCryptoService;
            _requestProcessorConfiguration = requestProcessorConfiguration;
            // Starting the clock at construction makes ActivityInterval measure from creation
            // until the first request arrives.
            _lastAccessTime = DateTime.UtcNow;
            _lockAccess = new object();
        }

        /// <summary>
        /// Raised when accept requests loop in this ListenerService fails. Result of this event means the listener no longer accepts any intercepted http requests.
        /// </summary>
        public event AcceptRequestsFailedEventHandler AcceptRequestsFailed;

        #region IListenerService Properties

        /// <summary>
        /// Last time a request was accepted by this listener service.
        /// Request acceptance here means the request was queued somewhere, not that it was processed.
        /// </summary>
        public DateTime LastAccessTime
        {
            get
            {
                lock (_lockAccess)
                {
                    return _lastAccessTime;
                }
            }
        }

        /// <summary>
        /// Interval computed from current time minus <see cref="IListenerService.LastAccessTime"/>
        /// </summary>
        public TimeSpan ActivityInterval
        {
            get
            {
                lock (_lockAccess)
                {
                    return DateTime.UtcNow - _lastAccessTime;
                }
            }
        }

        /// <summary>
        /// The http URI prefix to listen on.
        /// </summary>
        public Uri Uri { get; private set; }

        /// <summary>
        /// Authentication scheme to assert when accepting a request.
        /// This is the numeric flags OR'd enum value. Defaults to NTLM, Basic and Anonymous.
        /// </summary>
        public AuthenticationSchemes AuthenticationSchemes { get; set; }

        /// <summary>
        /// A call-back delegate to determine that authentication scheme applies to a particular session.
        /// Sets an optional delegate to be invoked to determine what authentication scheme to use.
        /// If set, this delegate is called before every request, and the value of AuthenticationSchemes is ignored.
        /// </summary>
        public AuthenticationSchemeSelector AuthenticationSchemeSelector { get; set; }

        /// <summary>
        /// True is listening; otherwise false.
        /// </summary>
        public bool Listening
        {
            get
            {
                return _listening;
            }
            private set
            {
                _listening = value;
            }
        }

        public string BasicPassword { get; set; }

        #endregion

        #region System.IDisposable

        /// <summary>
        /// Dispose the ListenerService.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IListenerService methods

        /// <summary>
        /// Start the listener service listening for requests to <see cref="IListenerService.Uri"/>
        /// in a background thread. If additional IP or hostnames are provided, they are also listened on.
        /// </summary>
        /// <param name="requestHandler">A delegate invoked for any request received by the listener.</param>
        /// <param name="errorHandler">A handler invoked when the listener had an error processing a request.</param>
        /// <param name="oneWayRequestHandler">A handler invoked when the listener has an error processing a request to a form that is a one-way request.</param>
        /// <param name="additionalUris">Additional uris to listen on.</param>
        public void StartListening(
            Action<HttpRequestEventArgs> requestHandler,
            Func<Exception, ServerError> errorHandler,
            Action<IHttpOneWayRequestEventArgs> oneWayRequestHandler = null,
            IEnumerable<Uri> additionalUris = null)
        {
            // Stopping first makes a second StartListening tear down the previous listener,
            // processor and token. The certificate check runs before anything new is created, so
            // if it throws, the service stays stopped.
            StopListening();
            VerifySslConfiguration();

            _cancellationTokenSource = new CancellationTokenSource();
            _requestHandler = requestHandler;
            // When no handler is given, errors are wrapped as a plain ServerError. This means
            // _errorHandler is never null once listening.
            _errorHandler = errorHandler ?? CreateServerErrorForException;
            _listenerServiceRequestProcessor = new ListenerServiceRequestProcessor(_requestProcessorConfiguration);
            // The processor is started before the listener, so the first accepted request already
            // has a consumer.
            _listenerServiceRequestProcessor.Start(_cancellationTokenSource.Token, _requestHandler, WriteServerErrorResponse, oneWayRequestHandler);

            // The host part of the URI is replaced by "+", so the listener answers on every host
            // name for that port and path.
            var listenerPrefix = MakeListenerPrefix(Uri);
            _logger.Info("Listener service starting to listen on {0}", listenerPrefix);
            _listener = new HttpListener();
            _listener.Prefixes.Add(listenerPrefix);

            if (additionalUris != null)
            {
                foreach (var extraUri in additionalUris)
                {
                    _listener.Prefixes.Add(MakeListenerPrefix(extraUri));
                }
            }

            _listener.AuthenticationSchemes = AuthenticationSchemes;
            // Failures while sending a response, for example to a disconnected client, are not
            // raised to the code writing it.
            _listener.IgnoreWriteExceptions = true;
            // NTLM is negotiated once per connection, and later requests on the same connection
            // reuse that identity without a new challenge.
            _listener.UnsafeConnectionNtlmAuthentication = true;

            if (AuthenticationSchemeSelector != null)
            {
                _listener.AuthenticationSchemeSelectorDelegate = AuthenticationSchemeSelector;
            }

            _listener.Start();
            // NotOnRanToCompletion means the continuation runs only when the loop faults or is
            // cancelled. Leaving the loop through break completes normally and raises no event.
            Task.Factory.StartNew(AcceptNewRequests)
                .ContinueWith(task =>
                {
                    var wrappedException = task.Exception;
                    _logger.ErrorException(wrappedException, "Accept new requests failed");
                    if (AcceptRequestsFailed != null)
                    {
                        AcceptRequestsFailed(wrappedException);
                    }
                }, TaskContinuationOptions.NotOnRanToCompletion);

            // Set only after Start succeeded. Any exception above leaves Listening false, because
            // StopListening cleared it.
            Listening = true;
        }

        /// <summary>
        /// Stop the listener service from listening and free the internal HttpListener resources.
        /// </summary>
        public void StopListening()
        {
            Listening = false;
            // Cancelling before stopping the listener lets the accept loop see cancellation when
            // GetContext throws and exit quietly instead of faulting.
            if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource.Cancel();
            }

            if (_listenerServiceRequestProcessor != null)
            {
                _listenerServiceRequestProcessor.Dispose();
                _listenerServiceRequestProcessor = null;
            }

            if (_listener != null)
            {
                _logger.Info("Listener service no longer listening on {0}", Uri);
                try
                {
                    _listener.Stop();
                }
                catch (Exception)
                {
                    // we don't care if anything fails with stop listening since we're shutting down.
                }
                // Close runs even when Stop threw. Nulling the field makes a repeated
                // StopListening a no-op here.
                _listener.Close();
                _listener = null;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Protected virtual for tests only
        /// </summary>
        protected virtual HttpListenerContextWrapper GetHttpListenerContext(HttpListenerContext httpListenerContext)
        {
            return new HttpListenerContextWrapper(httpListenerContext);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopListening();
                // The token source is disposed only on Dispose. StartListening replaces it with a
                // new one on each start.
                if (_cancellationTokenSource != null)
                {
                    _cancellationTokenSource.Dispose();
                }
            }
        }

        #endregion

        #region Helper Methods

        private void OverrideHttpListenerTimeouts()
        {
            TimeSpan timeout;
            if (!TimeSpan.TryParse(ConfigurationManager.AppSettings["ReplicationSpecificTimeout"], CultureInfo.InvariantCulture, out timeout))
            {
                _logger.Warn("ReplicationSpecificTimeout setting not found or has bad value; ignored.");
            }

            var timeoutManagerProperty = _listener.GetType().GetProperty("TimeoutManager", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (timeoutManagerProperty == null || !timeoutManagerProperty.CanRead)
            {
                _logger.Warn("Unable to locate TimeoutManager property getter for HttpListener class; can't use ReplicationSpecificTimeout setting.");
                return;
            }

            try
            {
                dynamic value = timeoutManagerProperty.GetValue(_listener, null);
                if ((TimeSpan)value.EntityBody < timeout)
                {
                    value.EntityBody = timeout;
                }
                if ((TimeSpan)value.DrainEntityBody < timeout)
                {
                    value.DrainEntityBody = timeout;
                }
                value.MinSendBytesPerSecond = 1024L;
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Failed to set HttpListener timeouts");
            }
        }

        private static string MakeListenerPrefix(Uri uri)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}://+:{1}{2}", uri.Scheme, uri.Port, uri.PathAndQuery);
        }

        private void VerifySslConfiguration()
        {
            // Only https needs a certificate bound to the port, for all local addresses.
            if (Uri.Scheme == Uri.UriSchemeHttps)
            {
                var certificate = _certificateService.GetServerCertificate();
                try
                {
                    _httpCryptoService.InstallCertificateOnPort(new IPEndPoint(IPAddress.Any, Uri.Port),
                        certificate, _certificateService.StoreNameForCertificate(certificate.Thumbprint));
                }
                catch (HttpApiException)
                {
                    // On a binding failure, the certificate is removed and fetched again, then
                    // installed from CertificateStoreName. A second failure propagates out of
                    // StartListening.
                    _certificateService.RemoveCertificateByThumbprint(certificate.Thumbprint);
                    certificate = _certificateService.GetServerCertificate();
                    _httpCryptoService.InstallCertificateOnPort(new IPEndPoint(IPAddress.Any, Uri.Port),
                        certificate, _certificateService.CertificateStoreName);
                }
            }
        }

        private void AcceptNewRequests()
        {
            // Cancellation is checked once per request. GetContext blocks, so the loop relies on
            // StopListening making GetContext throw.
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                HttpListenerContext ctx = null;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch (HttpListenerException e)
                {
                    // 995 is Microsoft hard coded GetCode for some silly reason so just use it.
                    if (e.ErrorCode == RequestThreadAbortedExceptionCode)
                    {
                        _logger.WarnException(e, "Swallowing HttpListenerException. Thread exit or aborted request");
                        break;
                    }
                    if (_cancellationTokenSource.IsCancellationRequested)
                    {
                        _logger.Debug("Listener threw HttpListenerException during shutdown; that's expected so ignoring the exception");
                        break;
                    }
                    // Any other listener error faults the task and raises AcceptRequestsFailed.
                    throw;
                }

                try
                {
                    var listenerContext = GetHttpListenerContext(ctx);
                    // If enqueueing throws InvalidOperationException, the loop ends without
                    // raising AcceptRequestsFailed.
                    _listenerServiceRequestProcessor.EnqueueRequest(listenerContext);
                    // Updated only after a successful enqueue, matching the meaning of
                    // LastAccessTime.
                    UpdateLastAccessTime();
                    if (ctx.Request.Headers.AllKeys.Contains("Timestamp"))
                    {
                        _logger.Debug("Enqueue incoming http request with time stamp {0}", ctx.Request.Headers["Timestamp"]);
                    }
                }
                catch(InvalidOperationException e)
                {
                    _logger.TraceException(e, "Enqueue request threw an exception");
                    break;
                }
            }
        }

        private void WriteServerErrorResponse(IHttpListenerResponse response, Exception exception)
        {
            try
            {
                var webFaultException = exception as WebFaultException;
                if (webFaultException != null)
                {
                    // A WebFaultException sets its own status code with an empty body, and it is
                    // not logged.
                    response.StatusCode = (int)webFaultException.StatusCode;
                    response.ContentLength64 = 0;
                    response.Close();
                    return;
                }

                // Format the response content as an XML ServerError
                response.StatusCode = (int)HttpStatusCode.InternalServerError;
                if (exception is OperationCanceledException)
                {
                    _logger.Debug("HTTP operation canceled");
                }
                else
                {
                    _logger.ErrorException(exception, "Caught exception processing HTTP operation");
                }
                var serializer = new DataContractSerializer(typeof(ServerError));
                var serverError = _errorHandler(exception);
                using (var responseStream = new MemoryStream())
                {
                    var writer = XmlDictionaryWriter.CreateTextWriter(responseStream, Encoding.UTF8);
                    serializer.WriteObject(writer, serverError);
                    writer.Flush();
                    response.ContentType = "application/xml";
                    response.ContentLength64 = responseStream.Length;
                    // The write is bounded by Length because GetBuffer can return a larger array
                    // than the serialized data.
                    response.OutputStream.Write(responseStream.GetBuffer(), 0, (int)responseStream.Length);
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                // Everything is caught, so writing an error response never throws back into the
                // request processor.
                _logger.WarnException(ex, "Error writing ListenerService handled exception, possibly due to a closed connection.");
            }
        }

        private void UpdateLastAccessTime()
        {
            lock (_lockAccess)
            {
                _lastAccessTime = DateTime.UtcNow;
            }
        }

        private static ServerError CreateServerErrorForException(Exception exception)
        {
            return new ServerError(exception);
        }

        #endregion
    }
}

/*
 * Serves an HTTP or HTTPS endpoint with the MonoListener HttpListener and passes each accepted
 * request to a handler supplied by the caller. StartListening discards any earlier listener,
 * prepares certificate files when HTTPS auto-generation is on, builds the prefix, starts the
 * listener and starts an accept loop. Each accepted context re-arms the loop before it is handled,
 * so requests run concurrently on task continuations. StopListening cancels the shared token
 * source and stops the listener. Handler exceptions are written back to the client, either as the
 * status code of a WebFaultException or as a 500 response with a ServerError serialized as XML.
 */
using System;
using System.Collections.Generic;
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
using MonoListener;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;
using Environment = System.Environment;
using HttpListener = MonoListener.HttpListener;
using HttpListenerContext = MonoListener.HttpListenerContext;
using HttpListenerException = System.Net.HttpListenerException;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public sealed class ListenerServiceMono : IListenerService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        #region Fields

        private HttpListener _listener;
        /// <summary>
        /// StopListening cancels this source. The accept-failure handler reads it to tell shutdown
        /// errors apart from real ones and to decide whether to re-arm the accept loop.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private Action<HttpRequestEventArgs> _requestHandler;
        /// <summary>
        /// Maps an exception to the ServerError body of a 500 response. StartListening falls back
        /// to CreateServerErrorForException when the caller passes null.
        /// </summary>
        private Func<Exception, ServerError> _errorHandler;

        #endregion

        public ListenerServiceMono(Uri listenerPrefix)
        {
            Listening = false;

            if (listenerPrefix == null)
            {
                throw new ArgumentNullException("listenerPrefix");
            }

            Uri = listenerPrefix;
            // Basic is the default scheme. It can be changed up to the point where StartListening
            // copies it onto the listener.
            AuthenticationSchemes = AuthenticationSchemes.Basic;
        }

        public event AcceptRequestsFailedEventHandler AcceptRequestsFailed;

        public DateTime LastAccessTime { get; }

        public TimeSpan ActivityInterval { get; }

        public Uri Uri { get; private set; }

        public AuthenticationSchemes AuthenticationSchemes { get; set; }

        public AuthenticationSchemeSelector AuthenticationSchemeSelector { get; set; }

        public bool Listening { get; private set; }

        public string CertificatePath { get; set; }

        public string PrivateKeyPath { get; set; }

        public bool AutoGenerateServerCertificate { get; set; }

        public string BasicPassword { get; set; }

        /// <summary>
        /// Calling this again restarts the service. StopListening first cancels and drops any
        /// earlier listener, and then a fresh token source and listener are created.
        /// </summary>
        public void StartListening(Action<HttpRequestEventArgs> requestHandler,
            Func<Exception, ServerError> errorHandler, Action<IHttpOneWayRequestEventArgs> oneWayRequestHandler = null,
            IEnumerable<Uri> additionalUris = null)
        {
            StopListening();
            // This must come before the listener properties are copied, because it may fill in
            // CertificatePath and PrivateKeyPath.
            VerifySslConfiguration();

            _cancellationTokenSource = new CancellationTokenSource();
            _requestHandler = requestHandler;
            _errorHandler = errorHandler ?? CreateServerErrorForException;
            var prefix = GetListenerPrefix();

            _listener = new HttpListener();
            _listener.Prefixes.Add(prefix);
            _listener.AuthenticationSchemes = AuthenticationSchemes;
            _listener.IgnoreWriteExceptions = true;
            _listener.UnsafeConnectionNtlmAuthentication = true;
            _listener.BasicPassword = BasicPassword;
            if (AuthenticationSchemeSelector != null)
            {
                _listener.AuthenticationSchemeSelectorDelegate = AuthenticationSchemeSelector;
            }
            _listener.CertificatePath = CertificatePath;
            _listener.PrivateKeyPath = PrivateKeyPath;
            _listener.Start();

            // Listening becomes true only after Start and the first accept have succeeded. If
            // Start throws, the flag stays false.
            StartWaitingForConnections();
            Listening = true;
        }

        /// <summary>
        /// Cancellation is requested before the listener is stopped. The pending accept then faults
        /// with the token already cancelled, so HandleGetContextException treats the error as
        /// shutdown and does not re-arm. Repeated calls only reset the flag.
        /// </summary>
        public void StopListening()
        {
            Listening = false;
            if ((_cancellationTokenSource != null) && (!_cancellationTokenSource.IsCancellationRequested))
            {
                _cancellationTokenSource.Cancel();
            }

            if (_listener != null)
            {
                _listener.Stop();
                _listener = null;
            }
        }

        public void Dispose()
        {
            StopListening();
        }

        /// <summary>
        /// This runs only for https URIs with AutoGenerateServerCertificate set. Empty paths
        /// default to files named after the port, next to the executing assembly; for example, port
        /// 8443 gives 8443.cer and 8443.key. If either file is missing, both are generated with the
        /// subject CN=&lt;machine name&gt; CA.
        /// </summary>
        private void VerifySslConfiguration()
        {
            if (Uri.Scheme == Uri.UriSchemeHttps && AutoGenerateServerCertificate)
            {
                string executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (string.IsNullOrEmpty(CertificatePath))
                {
                    CertificatePath = Path.Combine(executingPath, Uri.Port + ".cer");
                }

                if (string.IsNullOrEmpty(PrivateKeyPath))
                {
                    PrivateKeyPath = Path.Combine(executingPath, Uri.Port + ".key");
                }

                if (!File.Exists(CertificatePath) || !File.Exists(PrivateKeyPath))
                {
                    CertificateMaker.GenerateCertificate(new[]
                    {
                        "-r",
                        "-n",
                        string.Format(CultureInfo.InvariantCulture, "CN={0} CA", Environment.MachineName),
                        "-sv",
                        PrivateKeyPath,
                        CertificatePath
                    });
                }
            }
        }

        private void StartWaitingForConnections()
        {
            // Wraps the APM pair BeginGetContext/EndGetContext in a task that completes when one
            // client connection is accepted.
            var getContextTask = Task.Factory.FromAsync(_listener.BeginGetContext, _listener.EndGetContext, null);

            var requestHandlerTask = getContextTask.ContinueWith(antecedent =>
                                                                 {
                                                                     // The next accept is armed before the current
                                                                     // request is handled, so a slow handler never holds
                                                                     // up new connections.
                                                                     StartWaitingForConnections();
                                                                     HandleIncomingRequest(antecedent.Result);
                                                                 }, TaskContinuationOptions.OnlyOnRanToCompletion);

            // A failed accept goes to HandleGetContextException, which decides whether to re-arm
            // the loop.
            getContextTask.ContinueWith(antecedent => HandleGetContextException(antecedent.Exception), TaskContinuationOptions.OnlyOnFaulted);

            // This catches exceptions thrown in the success continuation outside the handler's own
            // try block, such as one raised while re-arming or while reading headers.
            requestHandlerTask.ContinueWith(antecedent => HandleRequestHandlerTaskException(antecedent.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        private void HandleIncomingRequest(HttpListenerContext context)
        {
            // The Timestamp header is only logged, at debug level. Requests without it are handled
            // the same way.
            if (context.Request.Headers.AllKeys.Contains("Timestamp"))
            {
                _logger.Debug("Handling incoming http request with time stamp {0}", context.Request.Headers["Timestamp"]);
            }

            var contextWrapper = new HttpListenerContextWrapperMono(context);

            try
            {
                // Exceptions thrown by the handler are turned into an error response here, so they
                // do not reach the task fault path.
                _requestHandler(new HttpRequestEventArgs(contextWrapper));
            }
            catch (Exception ex)
            {
                WriteServerErrorResponse(contextWrapper.Response, ex);
            }
        }

        /// <summary>
        /// A WebFaultException yields its own status code with an empty body. Any other exception
        /// yields a 500 with an XML ServerError body. Failures while writing, such as a client that
        /// has disconnected, are caught and only reported on the console.
        /// </summary>
        private void WriteServerErrorResponse(IHttpListenerResponse response, Exception exception)
        {
            try
            {
                WebFaultException webFaultException = exception as WebFaultException;
                if (webFaultException != null)
                {
                    response.StatusCode = (int)webFaultException.StatusCode;
                    response.ContentLength64 = 0;
                    response.Close();
                    return;
                }

                response.StatusCode = (int)HttpStatusCode.InternalServerError;

                if (exception is OperationCanceledException)
                {
                    Console.WriteLine("HTTP operation canceled");
                }
                else
                {
                    Console.WriteLine("Caught exception processing HTTP operation");
                }

                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(ServerError));
                // The error handler runs after the status code is set, so a throwing handler
                // leaves a 500 status with no body.
                var serverError = _errorHandler(exception);
                using (var memoryStream = new MemoryStream())
                {
                    System.Xml.XmlDictionaryWriter writer = System.Xml.XmlDictionaryWriter.CreateTextWriter(memoryStream, Encoding.UTF8);
                    dataContractSerializer.WriteObject(writer, serverError);
                    writer.Flush();

                    response.ContentType = "application/xml";
                    // The content length is set before any bytes are written to the output stream.
                    response.ContentLength64 = memoryStream.Length;
                    // GetBuffer returns the whole internal array, which can be longer than the
                    // data, so only Length bytes are written.
                    response.OutputStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
                    response.Close();
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Error writing ListenerService handled exception, possibly due to a closed connection.");
            }
        }

        /// <summary>
        /// Every inner exception is marked as handled, so Handle never rethrows. An
        /// HttpListenerException raised after cancellation counts as normal shutdown. Any other
        /// failure re-arms the accept loop unless cancellation has been requested, which keeps the
        /// service accepting after a single bad connection.
        /// </summary>
        private void HandleGetContextException(AggregateException exception)
        {
            exception.Handle(e =>
            {
                if ((e is HttpListenerException) && _cancellationTokenSource.IsCancellationRequested)
                {
                    Console.WriteLine("Listener threw HttpListenerException during shutdown; that's expected so ignoring the exception");
                }
                else
                {
                    Console.WriteLine("Got exception trying to accept HTTP connection");
                    if (!_cancellationTokenSource.IsCancellationRequested)
                    {
                        StartWaitingForConnections();
                    }
                }

                return true;
            });
        }

        /// <summary>
        /// Reports handling failures only on the console and swallows them, so the task's exception
        /// is observed.
        /// </summary>
        private static void HandleRequestHandlerTaskException(AggregateException exception)
        {
            exception.Handle(e =>
            {
                Console.WriteLine("Error occurred during HandleRequest.");
                Console.WriteLine(e.StackTrace);
                return true;
            });
        }

        private string GetListenerPrefix()
        {
            var listenerUriBuilder = new StringBuilder();
            listenerUriBuilder.Append(Uri.Scheme + "://");
            listenerUriBuilder.Append((System.Configuration.ConfigurationManager.AppSettings["listenerHost"] ?? "+") + ":" + Uri.Port);
            listenerUriBuilder.Append(Uri.PathAndQuery);

            return listenerUriBuilder.ToString();
        }

        /// <summary>
        /// The default mapping wraps the exception in a ServerError.
        /// </summary>
        private static ServerError CreateServerErrorForException(Exception exception)
        {
            return new ServerError(exception);
        }
    }
}

/*
 * Provides a base for clients that call remote services over HTTP, with an alternative path that
 * runs services in process through an in-memory proxy. Derived classes call the protected Execute,
 * StartExecute, StreamExecute and one-way methods. The synchronous ones go through GetResponse and
 * ExecuteAction, and the asynchronous ones go through GetTask and StartSendHttpRequest. Every HTTP
 * path, including ResetConnection, builds its client in GetHttpClient. Credentials,
 * alternate-credential callbacks and certificate validation are taken from this instance first and
 * from the shared ClientAuthentication second. Transport failures are turned into the client's own
 * exception types by HandleServiceMethodCallException, and calls slower than TooLong are logged as
 * warnings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Http;
using Microsoft.Http.Headers;
using Replay.Logging;
using ServiceHost.InMemoryHosting;
using ServiceHost.InMemoryHosting.AsyncCachedExecution;
using WCFClient.Contracts.Resources;

namespace WCFClientBase
{
    /// <summary>
    /// Base class for clients to WCF services.
    /// </summary>
    public class ClientBase
    {
        /// <summary>
        /// Default value of server connection limit.
        /// </summary>
        public const int DefaultConnectionLimit = 20;

        /// <summary>
        /// Threshold to consider a server call "too long".
        /// </summary>
        public static readonly TimeSpan TooLong = new TimeSpan(0, 0, 0, 10);

        /// <summary>
        /// Created on first use through CreateLogger, which names the logger after the runtime
        /// type, so a derived client logs under its own type name rather than ClientBase.
        /// </summary>
        private readonly Lazy<ILogger> _logger;
        /// <summary>
        /// Also lazy. CreatePerformanceLogger reads _logger.Value, so first use of this field also
        /// creates the main logger. It receives the per-request timings written by ExecuteAction.
        /// </summary>
        private readonly Lazy<ILogger> _performanceLogger;
        /// <summary>
        /// Created only when an in-memory call first reads .Value. The constructor's factory also
        /// hooks the unobserved task exception handler at that moment, so a client that only makes
        /// HTTP calls never installs it.
        /// </summary>
        private readonly Lazy<InMemoryClientProxy> _memoryClientProxy;

        /// <summary>
        /// Constructs a new instance of the ClientBase class.
        /// </summary>
        /// <param name="clientAuthentication">Supplies general authentication information to use in connections to the remote server.</param>
        /// <param name="uri">The base address of the remote server.</param>
        public ClientBase(IClientAuthentication clientAuthentication, Uri uri)
        {
            // Neither argument is checked here. ClientAuthentication is read later by
            // GetHttpClient, the in-memory calls and the credential and certificate lookups, so a
            // null value fails on the first call rather than at construction.
            ClientAuthentication = clientAuthentication;
            Uri = uri;
            // Both loggers are deferred with Lazy<T>, so building a client does no logger lookup
            // until something is actually logged.
            _logger = new Lazy<ILogger>(CreateLogger);
            _performanceLogger = new Lazy<ILogger>(CreatePerformanceLogger);
            // Lazy<T> built from a factory alone is thread-safe, so this factory, and the event
            // subscription inside it, runs at most once per instance.
            // TaskScheduler.UnobservedTaskException is process-wide, though, so every instance
            // that makes an in-memory call adds another handler, and each handler logs the same
            // exception again.
            _memoryClientProxy = new Lazy<InMemoryClientProxy>(() =>
                                                               {
                                                                   // Attach to unhandled exceptions
                                                                   TaskScheduler.UnobservedTaskException += (sender, args) =>
                                                                                                            {
                                                                                                                // Marking the exception observed keeps the runtime
                                                                                                                // from escalating it when the unobserved task is
                                                                                                                // finalized. The fatal log entry below is then the
                                                                                                                // only trace the failure leaves.
                                                                                                                args.SetObserved();

                                                                                                                _logger.Value.FatalException(args.Exception, "Unobserved exception thrown by task.");
                                                                                                            };

                                                                   // Create the proxy to use to call the mgt services directly
                                                                   return new InMemoryClientProxy();
                                                               });
        }

        /// <summary>
        /// If true calls instead will be made to an in-memory Management Service instance, rather than through a WCF connection.
        /// </summary>
        public bool DoInMemoryCalls { get; set; }

        /// <summary>
        /// If true will include a timestamp into every HTTP request
        /// </summary>
        public bool IncludeTimestampIntoRequest { get; set; }

        /// <summary>
        /// Gets the Uri or the remote service.
        /// </summary>
        public Uri Uri { get; private set; }

        /// <summary>
        /// Gets the setting to use when authenticating against the remote server.
        /// </summary>
        public IClientAuthentication ClientAuthentication { get; private set; }

        /// <summary>
        /// Gets internally set credentials that will be used for this client instance only.
        /// </summary>
        public ICredentials InternalCredentials { get; private set; }

        /// <summary>
        /// Gets or sets a callback that provides NetworkCredentials for the given Uri to be used as an alternative when standard windows credentials don't work, including if null is returned.
        /// </summary>
        public Func<Uri, NetworkCredential> GetAlternateCredentials { get; set; }

        /// <summary>
        /// Gets or sets a purely local callback used to validate the server certificate.
        /// </summary>
        public RemoteCertificateValidationCallback CertificateValidationCallback { get; set; }

        /// <summary>
        /// Sets the client to attempt to authenticate with the current logged in user of the current thread.
        /// </summary>
        public void UseDefaultCredentials()
        {
            // Stores the default credentials of the current security context on this instance.
            // GetCredentials prefers them over ClientAuthentication.InternalCredentials for
            // clients built afterwards, while clients already created keep what they were given.
            InternalCredentials = CredentialCache.DefaultCredentials;
        }

        /// <summary>
        /// Sets the client to use specific credentials to authenticate with the server.
        /// </summary>
        /// <param name="credential">Credential to use to authenticate.</param>
        public void UseSpecificCredentials(ICredentials credential)
        {
            // Takes effect for clients built by later calls. A 401 retry in one of the GetResponse
            // overloads can later overwrite it with credentials from the alternate-credential
            // callback.
            InternalCredentials = credential;
        }

        /// <summary>
        /// Sets the client to not send any credentials to authenticate with the server.
        /// </summary>
        public void UseNoCredentials()
        {
            // Clearing the instance value makes GetCredentials fall back to
            // ClientAuthentication.InternalCredentials. No credentials are sent only when that
            // value is null as well.
            InternalCredentials = null;
        }

        /// <summary>
        /// Resets the Connection
        /// </summary>
        /// <param name="uri">The uri.</param>
        public void ResetConnection(Uri uri)
        {
            // Builds a client with an empty ETag and the usual credentials, timeouts and
            // certificates. The Connection: close header asks the server to drop the kept-alive
            // connection after it answers this GET.
            using (var client = GetHttpClient(string.Empty))
            {
                // Only the request itself is guarded. Errors raised while sending are logged as
                // warnings and swallowed, but a failure inside GetHttpClient above still
                // propagates.
                try
                {
                    client.DefaultHeaders.Add("Connection", "close");
                    // Calls the HttpClient directly rather than going through ExecuteAction. There
                    // is therefore no timing, no 401 retry and no exception translation, and the
                    // response is thrown away at once.
                    client.Get(uri).Dispose();
                }
                catch (Exception exc)
                {
                    // Various security and network exceptions are possible, most are expected
                    _logger.Value.WarnException(exc, "Closing connection for URI {0} failed", uri.ToString());
                }
            }
        }

        /// <summary>
        /// Considers any SSL policy errors except RemoteCertificateChainErrors and RemoteCertificateNameMismatch to be invalid.
        /// </summary>
        /// <param name="sslPolicyErrors">SSL policy error codes.</param>
        /// <returns><c>True</c> if the policy errors can be considered as valid for communicating with a remote service.</returns>
        /// <remarks>RemoteCertificateChainErrors and RemoteCertificateNameMismatch are considered to be valid due to our
        /// development certificates not using CA signed certificates.</remarks>
        public static bool IsValid(SslPolicyErrors sslPolicyErrors)
        {
            // The checks run from no error to the two tolerated flags. SslPolicyErrors is a flags
            // enum, so a value containing either tolerated flag passes even when other flags are
            // set too. Example: RemoteCertificateChainErrors | RemoteCertificateNotAvailable
            // returns true at the first flag test, while RemoteCertificateNotAvailable alone falls
            // through to false.
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                // No errors - it's valid!
                return true;
            }

            // RemoteCertificateChainErrors are okay because our certificates are not verified by a CA.
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors)
            {
                return true;
            }

            // RemoteCertificateNameMismatch is okay because our certificates are not verified.
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                // Reached only when the chain flag is absent, for example with
                // RemoteCertificateNameMismatch set by itself.
                return true;
            }

            // Any other error is an SSL error we are not aware of!
            return false;
        }

        #region Execute in-memory service calls

        /// <summary>
        /// Executes an in-memory service call without a return value.
        /// </summary>
        /// <param name="managementService">Name of the service interface.</param>
        /// <param name="method">Method to call on the service.</param>
        /// <param name="parameters">Parameter list of parameters to the service method.</param>
        protected void ExecuteInMemoryServiceCall(string managementService, string method, IEnumerable<object> parameters)
        {
            // Runs the named method on the in-process proxy, creating the proxy on first use. The
            // limit passed is ClientAuthentication.TimeoutSettings.ConnectionUITimeout, not the
            // HTTP connection timeout used by the other paths.
            try
            {
                _memoryClientProxy.Value.InvokeMethodNoReturn(managementService, method, parameters, ClientAuthentication.TimeoutSettings.ConnectionUITimeout);
            }
            catch (Exception e)
            {
                // Any exception, whether thrown by the service or caused by a timeout, is wrapped
                // as a server error, so callers handle in-memory and HTTP failures through the
                // same ClientServerErrorException type. The URI is synthetic and built with the
                // invariant culture: for managementService "Orders" it is
                // ManagementService:Orders.
                var serverError = new ServerError(e);
                throw new ClientServerErrorException(new Uri(string.Format(CultureInfo.InvariantCulture, "ManagementService:{0}", managementService)), method, serverError);
            }
        }

        /// <summary>
        /// Executes an in-memory service call.
        /// </summary>
        /// <typeparam name="T">Return type of the service.</typeparam>
        /// <param name="managementService">Name of the service interface.</param>
        /// <param name="method">Method to call on the service.</param>
        /// <param name="parameters">Parameter list of parameters to the service method.</param>
        /// <returns>The return value from the in-memory service call.</returns>
        protected T ExecuteInMemoryServiceCall<T>(string managementService, string method, IEnumerable<object> parameters)
        {
            try
            {
                // Wraps failures the same way as the void overload; on success the proxy's typed
                // result is returned unchanged.
                return _memoryClientProxy.Value.InvokeMethod<T>(managementService, method, parameters, ClientAuthentication.TimeoutSettings.ConnectionUITimeout);
            }
            catch (Exception e)
            {
                var serverError = new ServerError(e);
                throw new ClientServerErrorException(new Uri(string.Format(CultureInfo.InvariantCulture, "ManagementService:{0}", managementService)), method, serverError);
            }
        }

        /// <summary>
        /// Executes an in-memory service call that returns a wrapped result.
        /// </summary>
        /// <typeparam name="T">Return type of the service.</typeparam>
        /// <param name="managementService">Name of the service interface.</param>
        /// <param name="method">Method to call on the service.</param>
        /// <param name="parameters">Parameter list of parameters to the service method.</param>
        /// <returns>The wrapped return value from the in-memory service call.</returns>
        protected ManagementMethodCallResult<T> ExecuteInMemoryServiceCallWrapped<T>(string managementService, string method, IEnumerable<object> parameters)
        {
            MethodCallResult<T> result;
            try
            {
                // Only the proxy call sits inside the try. The field copy below is outside it, so
                // only proxy failures are wrapped as server errors.
                result = _memoryClientProxy.Value.InvokeMethodWrapped<T>(managementService, method, parameters, ClientAuthentication.TimeoutSettings.ConnectionUITimeout);
            }
            catch (Exception e)
            {
                var serverError = new ServerError(e);
                throw new ClientServerErrorException(new Uri(string.Format(CultureInfo.InvariantCulture, "ManagementService:{0}", managementService)), method, serverError);
            }
            // Copies the four fields of the proxy's MethodCallResult into the client-facing
            // ManagementMethodCallResult. ExecuteServiceCallWrapped builds the same shape from an
            // HTTP response.
            return new ManagementMethodCallResult<T>
                   {
                       IsCached = result.IsCached,
                       Result = result.Result,
                       IsDefault = result.IsDefault,
                       MethodExecutionStatus = result.MethodExecutionStatus
                   };
        }

        /// <summary>
        /// Executes an in-memory service call asynchronously without a return type.
        /// </summary>
        /// <param name="managementService">Name of the service interface.</param>
        /// <param name="method">Method to call on the service.</param>
        /// <param name="parameters">Parameter list of parameters to the service method.</param>
        /// <returns>A task executing the service call.</returns>
        protected Task StartExecuteInMemoryServiceCall(string managementService, string method, IEnumerable<object> parameters)
        {
            // Unlike the synchronous overloads, nothing here wraps failures. An exception from the
            // proxy faults the returned task with the original exception, and the task is not
            // passed through CaptureTaskExceptions.
            return Task.Factory.StartNew(() => _memoryClientProxy.Value.InvokeMethodNoReturn(managementService, method, parameters, ClientAuthentication.TimeoutSettings.ConnectionUITimeout));
        }

        /// <summary>
        /// Executes an in-memory service call asynchronously with a return type.
        /// </summary>
        /// <typeparam name="T">Return type of the service.</typeparam>
        /// <param name="managementService">Name of the service interface.</param>
        /// <param name="method">Method to call on the service.</param>
        /// <param name="parameters">Parameter list of parameters to the service method.</param>
        /// <returns>A task returning the service result (possibly an empty result)</returns>
        protected Task<T> StartExecuteInMemoryServiceCall<T>(string managementService, string method, IEnumerable<object> parameters)
        {
            // A failing call faults the task with the proxy's own exception; on success the task
            // result is the proxy's typed return value.
            return Task.Factory.StartNew(() => _memoryClientProxy.Value.InvokeMethod<T>(managementService, method, parameters, ClientAuthentication.TimeoutSettings.ConnectionUITimeout));
        }

        /// <summary>
        /// Executes a one-way in-memory service call.
        /// </summary>
        /// <param name="managementService">Name of the service interface.</param>
        /// <param name="method">Method to call on the service.</param>
        /// <param name="parameters">Parameter list of parameters to the service method.</param>
        protected void ExecuteOneWayInMemoryServiceCall(string managementService, string method, IEnumerable<object> parameters)
        {
            // The call is packed into an AsyncOperationInMemory and handed to
            // ProcessAsyncOperation, which starts it on a task and returns at once. The caller
            // gets neither a result nor an exception; failures are only traced by the logger.
            Action action = () => _memoryClientProxy.Value.InvokeMethodNoReturn(managementService, method, parameters, ClientAuthentication.TimeoutSettings.ConnectionUITimeout);
            var asyncOperation = new AsyncOperationInMemory {Action = action};
            ProcessAsyncOperation(asyncOperation);
        }

        #endregion

        #region Execute synchronously

        // No request data, no return data
        protected void ExecuteServiceCall(Uri uri, string method)
        {
            // Uses GetResponse for its 401 retry and status check, then disposes the response at
            // once because there is no return data. For POST and PUT, ExecuteAction sends an empty
            // body.
            GetResponse(uri, method, string.Empty).Dispose();
        }

        /// <summary>
        /// The request object is serialized by ExecuteAction&lt;T&gt;, so method must be POST or
        /// PUT. Any other verb ends as a ServiceMethodCallFailedException wrapping the
        /// ArgumentException thrown there.
        /// </summary>
        protected void ExecuteServiceCall<T>(Uri uri, T request, string method)
        {
            GetResponse(uri, method, request, string.Empty).Dispose();
        }

        /// <summary>
        /// Returns as soon as the operation is queued. GetHttpClient marks the client with the
        /// OneWay header, and any server or network failure after queuing is only logged.
        /// </summary>
        protected void ExecuteOneWayServiceCall(Uri uri, string method)
        {
            SendOneWay(uri, method, string.Empty);
        }

        /// <summary>
        /// Only POST and PUT are accepted. Any other verb is rejected before anything is sent and
        /// reaches the caller as the exception produced by HandleServiceMethodCallException.
        /// </summary>
        protected void ExecuteOneWayServiceCall<T>(Uri uri, T request, string method)
        {
            SendOneWay(uri, method, request, string.Empty);
        }

        // No request data, returns data
        protected T ExecuteServiceCall<T>(Uri uri, string method)
        {
            // Delegates to the ETag overload with an empty known ETag and keeps only ReturnValue,
            // dropping the changed flag and the ETag.
            return ExecuteServiceCall<T>(uri, method, string.Empty).ReturnValue;
        }

        protected ManagementMethodCallResult<T> ExecuteServiceCallWrapped<T>(Uri uri, string method)
        {
            // GetContract is asked for a ManagementMethodCallResult<object> and is also given
            // typeof(T). Result is then cast explicitly, so that cast throws if the deserialized
            // result is not a T.
            using (var result = GetResponse(uri, method, string.Empty))
            {
                var resultObject = result.GetContract<ManagementMethodCallResult<object>>(uri, method, _logger.Value, typeof (T));
                return new ManagementMethodCallResult<T>
                       {
                           IsCached = resultObject.IsCached,
                           IsDefault = resultObject.IsDefault,
                           Result = (T) resultObject.Result,
                           MethodExecutionStatus = resultObject.MethodExecutionStatus
                       };
            }
        }

        protected CachedResponse<T> ExecuteServiceCall<T>(Uri uri, string method, string knownETag)
        {
            using (var result = GetResponse(uri, method, knownETag))
            {
                // The known ETag goes out in If-None-Match. A 304 that gets past the Check in
                // GetResponse yields false, the default value and a null ETag, so the caller keeps
                // what it already has. Any other response is deserialized and returned with true
                // and the server's ETag header.
                if (result.StatusCode == HttpStatusCode.NotModified)
                {
                    return new CachedResponse<T>(false, default(T), null);
                }

                var resultObject = result.GetContract<T>(uri, method, _logger.Value);
                return new CachedResponse<T>(true, resultObject, result.Headers["ETag"]);
            }
        }

        /// <summary>
        /// Same shortcut as the request-less overload: the empty ETag is sent, the cache metadata
        /// is dropped, and only ReturnValue is kept.
        /// </summary>
        protected TReturnType ExecuteServiceCall<TReturnType, TRequestType>(Uri uri, TRequestType request, string method)
        {
            return ExecuteServiceCall<TReturnType, TRequestType>(uri, request, method, string.Empty).ReturnValue;
        }

        protected CachedResponse<TReturnType> ExecuteServiceCall<TReturnType, TRequestType>(Uri uri, TRequestType request, string method, string knownETag)
        {
            // GetResponse<T> serializes request as the body, so method must be POST or PUT. The
            // 304 handling below matches the request-less overload.
            using (var result = GetResponse(uri, method, request, knownETag))
            {
                if (result.StatusCode == HttpStatusCode.NotModified)
                {
                    return new CachedResponse<TReturnType>(false, default(TReturnType), null);
                }

                var resultObject = result.GetContract<TReturnType>(uri, method, _logger.Value);
                return new CachedResponse<TReturnType>(true, resultObject, result.Headers["ETag"]);
            }
        }

        #endregion

        #region Execute asynchronously

        // No request body, no return type
        protected Task StartExecuteServiceCall(Uri uri, string method)
        {
            // GetTask hands back the client, body and request message through out parameters, so
            // this continuation can dispose them once the send has finished. The continuation has
            // no options and therefore also runs after a fault. Reading antecedent.Result then
            // rethrows that fault inside an AggregateException, which faults the task returned
            // here.
            var task = GetTask(uri, method, out Microsoft.Http.HttpClient client, out Microsoft.Http.HttpContent body, out HttpRequestMessage msg, string.Empty)
                       .ContinueWith(antecedent =>
                                     {
                                         try
                                         {
                                             // Check runs against the response before anything is
                                             // disposed. If it throws, the finally block still
                                             // releases the message, body, client and response.
                                             antecedent.Result.Check(uri, method, _logger.Value);
                                         }
                                         finally
                                         {
                                             // Disposal runs message, body, client, then the
                                             // response itself, since nothing from the response is
                                             // returned to the caller.
                                             msg?.Dispose();

                                             body?.Dispose();

                                             client?.Dispose();

                                             antecedent?.Result?.Dispose();
                                         }
                                     });

            // CaptureTaskExceptions only attaches a logging continuation for faults and returns
            // the same task object.
            return CaptureTaskExceptions(task);
        }

        /// <summary>
        /// Same flow as the request-less version, except that GetTask&lt;T&gt; serializes request
        /// into the body and copies its Content-Type and Content-Length onto the client.
        /// </summary>
        protected Task StartExecuteServiceCall<T>(Uri uri, T request, string method)
        {
            var task = GetTask(uri, method, request, out Microsoft.Http.HttpClient client, out Microsoft.Http.HttpContent body, out HttpRequestMessage msg, string.Empty)
                       .ContinueWith(antecedent =>
                                     {
                                         try
                                         {
                                             antecedent.Result.Check(uri, method, _logger.Value);
                                         }
                                         finally
                                         {
                                             msg?.Dispose();

                                             body?.Dispose();

                                             client?.Dispose();

                                             antecedent?.Result?.Dispose();
                                         }
                                     });

            return CaptureTaskExceptions(task);
        }

        /// <summary>
        /// Starts the execute service call as task.
        /// </summary>
        /// <typeparam name="T">Type of the response entity.</typeparam>
        /// <param name="uri">The URI.</param>
        /// <param name="method">The method.</param>
        /// <returns>Task containing the result of the service entity call.</returns>
        protected Task<T> StartExecuteServiceCall<T>(Uri uri, string method)
        {
            // Builds on the cached overload with an empty ETag. The projection to ReturnValue is
            // itself passed through CaptureTaskExceptions, so a fault is logged once for the inner
            // task and once again for this one.
            var result = StartExecuteServiceCall<T>(uri, method, string.Empty).ContinueWith(antecedent => antecedent.Result.ReturnValue);
            return CaptureTaskExceptions(result);
        }

        protected Task<CachedResponse<T>> StartExecuteServiceCall<T>(Uri uri, string method, string knownETag)
        {
            // The response is wrapped in a using block, so it is disposed after the contract is
            // read. The client, body and message are released in the inner finally right after
            // Check, before the payload is deserialized from the response.
            var task = GetTask(uri, method, out Microsoft.Http.HttpClient client, out Microsoft.Http.HttpContent body, out HttpRequestMessage msg, knownETag)
                       .ContinueWith(antecedent =>
                                     {
                                         using (antecedent.Result)
                                         {
                                             try
                                             {
                                                 antecedent.Result.Check(uri, method, _logger.Value);
                                             }
                                             finally
                                             {
                                                 msg?.Dispose();

                                                 body?.Dispose();

                                                 client?.Dispose();
                                             }


                                             // A 304 gives the no-value CachedResponse. Otherwise
                                             // the payload is deserialized and returned together
                                             // with the response's ETag header.
                                             if (antecedent.Result.StatusCode == HttpStatusCode.NotModified)
                                             {
                                                 return new CachedResponse<T>(false, default(T), null);
                                             }

                                             var resultObject = antecedent.Result.GetContract<T>(uri, method, _logger.Value);
                                             return new CachedResponse<T>(true, resultObject, antecedent.Result.Headers["ETag"]);
                                         }
                                     });

            return CaptureTaskExceptions(task);
        }

        /// <summary>
        /// Unlike the request-less shortcut, this projection is not passed through
        /// CaptureTaskExceptions, so only the inner cached task logs a fault.
        /// </summary>
        protected Task<TReturnType> StartExecuteServiceCall<TReturnType, TRequestType>(Uri uri, TRequestType request, string method)
        {
            return StartExecuteServiceCall<TReturnType, TRequestType>(uri, request, method, string.Empty).ContinueWith(antecedent => antecedent.Result.ReturnValue);
        }

        /// <summary>
        /// Mirrors the request-less cached overload, except that GetTask&lt;T&gt; serializes
        /// request into the body.
        /// </summary>
        protected Task<CachedResponse<TReturnType>> StartExecuteServiceCall<TReturnType, TRequestType>(Uri uri, TRequestType request, string method, string knownETag)
        {
            var task = GetTask(uri, method, request, out Microsoft.Http.HttpClient client, out Microsoft.Http.HttpContent body, out HttpRequestMessage msg, knownETag)
                       .ContinueWith(antecedent =>
                                     {
                                         using (antecedent.Result)
                                         {
                                             try
                                             {
                                                 antecedent.Result.Check(uri, method, _logger.Value);
                                             }
                                             finally
                                             {
                                                 msg?.Dispose();

                                                 body?.Dispose();

                                                 client?.Dispose();
                                             }

                                             if (antecedent.Result.StatusCode == HttpStatusCode.NotModified)
                                             {
                                                 return new CachedResponse<TReturnType>(false, default(TReturnType), null);
                                             }

                                             var resultObject = antecedent.Result.GetContract<TReturnType>(uri, method, _logger.Value);
                                             return new CachedResponse<TReturnType>(true, resultObject, antecedent.Result.Headers["ETag"]);
                                         }
                                     });

            return CaptureTaskExceptions(task);
        }

        #endregion

        #region Execute streaming

        /// <summary>
        /// The response is not disposed here. Both the content stream and the response go to
        /// StreamWrapper, so the returned stream is what keeps the response, and with it the
        /// connection, reachable.
        /// </summary>
        protected Stream StreamExecuteServiceCall(Uri uri, string method)
        {
            var response = GetResponse(uri, method, string.Empty);
            return new StreamWrapper(response.Content.ReadAsStream(), response);
        }

        /// <summary>
        /// Same as the request-less version, with request serialized as a POST or PUT body.
        /// GetResponse&lt;T&gt; has already checked the status and disposed a failed response
        /// before throwing.
        /// </summary>
        protected Stream StreamExecuteServiceCall<T>(Uri uri, T request, string method)
        {
            var response = GetResponse(uri, method, request, string.Empty);
            return new StreamWrapper(response.Content.ReadAsStream(), response);
        }

        /// <summary>
        /// Uploads content supplied by the caller. GetResponse builds a streaming client, which
        /// lowers the process-wide default connection limit to 2, and ExecuteAction disposes
        /// content after sending it.
        /// </summary>
        protected void StreamExecuteServiceCall(Uri uri, string method, HttpContent content)
        {
            GetResponse(uri, method, content, string.Empty).Dispose();
        }

        /// <summary>
        /// Uploads the content like the void overload, but also returns the response body as a
        /// stream, keeping the response alive through StreamWrapper.
        /// </summary>
        protected Stream StreamExecuteServiceCallWithContent(Uri uri, string method, HttpContent content)
        {
            var response = GetResponse(uri, method, content, string.Empty);
            return new StreamWrapper(response.Content.ReadAsStream(), response);
        }

        protected Task<Stream> StartStreamExecuteServiceCall(Uri uri, string method)
        {
            // If Check fails, the response is disposed and the exception rethrown. On success the
            // client, body and message are still disposed in finally, but the response lives on
            // inside the returned StreamWrapper.
            var task = GetTask(uri, method, out Microsoft.Http.HttpClient client, out HttpContent body, out HttpRequestMessage msg, string.Empty).ContinueWith(antecedent =>
                                                                                                                                                           {
                                                                                                                                                               try
                                                                                                                                                               {
                                                                                                                                                                   antecedent.Result.Check(uri, method, _logger.Value);
                                                                                                                                                               }
                                                                                                                                                               catch
                                                                                                                                                               {
                                                                                                                                                                   antecedent.Result.Dispose();
                                                                                                                                                                   throw;
                                                                                                                                                               }
                                                                                                                                                               finally
                                                                                                                                                               {
                                                                                                                                                                   msg?.Dispose();

                                                                                                                                                                   body?.Dispose();

                                                                                                                                                                   client?.Dispose();
                                                                                                                                                               }

                                                                                                                                                               // Reached only when Check did not throw. The cast to
                                                                                                                                                               // Stream makes the continuation a Task<Stream>
                                                                                                                                                               // rather than a Task<StreamWrapper>.
                                                                                                                                                               return (Stream) new StreamWrapper(antecedent.Result.Content.ReadAsStream(), antecedent.Result);
                                                                                                                                                           });

            return CaptureTaskExceptions(task);
        }

        protected Task<Stream> StartStreamExecuteServiceCall<T>(Uri uri, T request, string method)
        {
            // Same ownership rules as the request-less streaming call: only the response outlives
            // the continuation.
            var task = GetTask(uri, method, request, out Microsoft.Http.HttpClient client, out HttpContent body, out HttpRequestMessage msg, string.Empty).ContinueWith(antecedent =>
                                                                                                                                                                        {
                                                                                                                                                                            try
                                                                                                                                                                            {
                                                                                                                                                                                antecedent.Result.Check(uri, method, _logger.Value);
                                                                                                                                                                            }
                                                                                                                                                                            catch
                                                                                                                                                                            {
                                                                                                                                                                                antecedent?.Result?.Dispose();
                                                                                                                                                                                throw;
                                                                                                                                                                            }
                                                                                                                                                                            finally
                                                                                                                                                                            {
                                                                                                                                                                                msg?.Dispose();

                                                                                                                                                                                body?.Dispose();

                                                                                                                                                                                client?.Dispose();
                                                                                                                                                                            }

                                                                                                                                                                            return (Stream) new StreamWrapper(antecedent.Result.Content.ReadAsStream(), antecedent.Result);
                                                                                                                                                                        });
            return CaptureTaskExceptions(task);
        }

        protected Task StartStreamExecuteServiceCall(Uri uri, string method, HttpContent content)
        {
            // Uses the GetTask overload for caller content, which has no body out parameter. That
            // overload builds a streaming client with an empty ETag, and this continuation does
            // not dispose content directly.
            var task = GetTask(uri, method, content, out Microsoft.Http.HttpClient client, out HttpRequestMessage msg).ContinueWith(antecedent =>
                                                                                                                                     {
                                                                                                                                         try
                                                                                                                                         {
                                                                                                                                             antecedent.Result.Check(uri, method, _logger.Value);
                                                                                                                                         }
                                                                                                                                         finally
                                                                                                                                         {
                                                                                                                                             // msg and client are used without null checks.
                                                                                                                                             // GetTask either sets both of them or throws before
                                                                                                                                             // this continuation can be attached.
                                                                                                                                             msg.Dispose();
                                                                                                                                             client.Dispose();
                                                                                                                                             antecedent.Result.Dispose();
                                                                                                                                         }
                                                                                                                                     });

            return CaptureTaskExceptions(task);
        }

        protected Task<Stream> StartStreamExecuteServiceCallWithContent(Uri uri, string method, HttpContent content)
        {
            // Like the void content upload, but on success it returns the response body wrapped
            // together with its response. If Check fails, the response is disposed before the
            // exception propagates.
            var task = GetTask(uri, method, content, out Microsoft.Http.HttpClient client, out HttpRequestMessage msg).ContinueWith(antecedent =>
                                                                                                                                     {
                                                                                                                                         try
                                                                                                                                         {
                                                                                                                                             antecedent.Result.Check(uri, method, _logger.Value);
                                                                                                                                         }
                                                                                                                                         catch
                                                                                                                                         {
                                                                                                                                             antecedent.Result.Dispose();
                                                                                                                                             throw;
                                                                                                                                         }
                                                                                                                                         finally
                                                                                                                                         {
                                                                                                                                             msg.Dispose();
                                                                                                                                             client.Dispose();
                                                                                                                                         }

                                                                                                                                         return (Stream) new StreamWrapper(antecedent.Result.Content.ReadAsStream(), antecedent.Result);
                                                                                                                                     });
            return CaptureTaskExceptions(task);
        }

        #endregion

        #region HTTP methods

        /// <summary>
        /// The client lives only as long as this method, but the returned response outlives it.
        /// Callers dispose the response or, when streaming, hand it to StreamWrapper.
        /// </summary>
        private HttpResponseMessage GetResponse(Uri uri, string method, string knownEtag)
        {
            HttpResponseMessage result;

            using (var client = GetHttpClient(knownEtag))
            {
                result = ExecuteAction(client, uri, method);
                // Only a 401 Unauthorized answer starts the credential retry loop; every other
                // status goes straight to Check.
                var retry = (result.StatusCode == HttpStatusCode.Unauthorized);

                // Loop while authentication failed, giving the application a chance to provide updated/different credentials.
                while (retry)
                {
                    // Each pass asks GetCallbackCredentials. A null answer ends the loop and
                    // leaves the 401 for Check. Otherwise the credentials are stored on the
                    // instance, so later clients reuse them, pushed into this client's transport
                    // settings, and the request is sent again. The loop repeats for as long as the
                    // server answers 401 and the callback supplies credentials.
                    var credentials = GetCallbackCredentials(uri);
                    if (credentials == null)
                    {
                        break;
                    }
                    InternalCredentials = credentials;
                    client.TransportSettings.Credentials = credentials;
                    // The rejected response is disposed before the next attempt, so its resources
                    // are released before another request is sent.
                    result.Dispose();
                    result = ExecuteAction(client, uri, method);
                    retry = (result.StatusCode == HttpStatusCode.Unauthorized);
                }

                try
                {
                    // If Check throws, the response is disposed before the exception leaves. A
                    // caller therefore only ever receives a response that passed Check.
                    result.Check(uri, method, _logger.Value);
                }
                catch
                {
                    result.Dispose();
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a one-way client whose ownership moves to the AsyncOperationHttp. It is disposed
        /// here only if building or queuing the operation fails, and that failure is translated by
        /// HandleServiceMethodCallException with zero elapsed time.
        /// </summary>
        private void SendOneWay(Uri uri, string method, string knownETag)
        {
            var client = GetHttpClient(knownETag, true);

            HttpContent content = null;

            try
            {
                // POST and PUT get empty content built from an empty string. Every other verb is
                // queued without content and is not validated here.
                if (method == "POST" || method == "PUT")
                {
                    content = CreateContentFromObject(string.Empty);
                    var operation = new AsyncOperationHttp
                                    {
                                        HttpClient = client,
                                        HttpContent = content,
                                        HttpMethod = method,
                                        Uri = uri
                                    };
                    ProcessAsyncOperation(operation);
                }
                else
                {
                    var operation = new AsyncOperationHttp
                                    {
                                        HttpClient = client,
                                        HttpMethod = method,
                                        Uri = uri
                                    };
                    ProcessAsyncOperation(operation);
                }
            }
            catch (Exception e)
            {
                client?.Dispose();
                content?.Dispose();
                HandleServiceMethodCallException(uri, method, TimeSpan.Zero, e);
                throw;
            }
        }

        private HttpResponseMessage GetResponse<T>(Uri uri, string method, T request, string knownEtag)
        {
            HttpResponseMessage result;

            using (var client = GetHttpClient(knownEtag))
            {
                client.DefaultHeaders.IfNoneMatch.AddString(knownEtag);
                // ExecuteAction<T> creates fresh content from request on each call, so every retry
                // after a 401 sends a newly serialized body.
                result = ExecuteAction(client, uri, request, method);
                var retry = (result.StatusCode == HttpStatusCode.Unauthorized);

                // Loop while authentication failed, giving the application a chance to provide updated/different credentials.
                while (retry)
                {
                    var credentials = GetCallbackCredentials(uri);
                    if (credentials == null)
                    {
                        break;
                    }
                    InternalCredentials = credentials;
                    client.TransportSettings.Credentials = credentials;
                    result.Dispose();
                    result = ExecuteAction(client, uri, request, method);
                    retry = (result.StatusCode == HttpStatusCode.Unauthorized);
                }

                try
                {
                    result.Check(uri, method, _logger.Value);
                }
                catch
                {
                    result.Dispose();
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Only POST and PUT are accepted, since the request must travel as a body. The
        /// ArgumentException for other verbs is raised inside the try, so the catch disposes the
        /// client and HandleServiceMethodCallException turns the error into a
        /// ServiceMethodCallFailedException.
        /// </summary>
        private void SendOneWay<T>(Uri uri, string method, T request, string knownETag)
        {
            var client = GetHttpClient(knownETag, true);
            client.DefaultHeaders.IfNoneMatch.AddString(knownETag);
            HttpContent content = null;

            try
            {
                if (method == "POST" || method == "PUT")
                {
                    content = CreateContentFromObject(request);
                    var operation = new AsyncOperationHttp
                                    {
                                        HttpClient = client,
                                        HttpContent = content,
                                        HttpMethod = method,
                                        Uri = uri
                                    };
                    ProcessAsyncOperation(operation);
                }
                else
                {
                    throw new ArgumentException(WCFClientBaseLocalization.InvalidMethodExceptionString, method);
                }
            }
            catch (Exception e)
            {
                client?.Dispose();
                content?.Dispose();
                HandleServiceMethodCallException(uri, method, TimeSpan.Zero, e);
                throw;
            }
        }

        /// <summary>
        /// Gets a HTTP response message.
        /// </summary>
        /// <param name="uri">URI to request the response message from.</param>
        /// <param name="method">Method to use when requesting the response message.</param>
        /// <param name="content">Content to supply in the request.</param>
        /// <param name="knownEtag">The known ETag.</param>
        /// <returns>HttpResponseMessage instance containing the result of the request.</returns>
        private HttpResponseMessage GetResponse(Uri uri, string method, HttpContent content, string knownEtag)
        {
            HttpResponseMessage result;

            // The streaming client sets ServicePointManager.DefaultConnectionLimit to 2 for the
            // whole process. It stays there until a non-streaming client sets it back to
            // DefaultConnectionLimit.
            using (var client = GetHttpClient(knownEtag, streamData: true))
            {
                result = ExecuteAction(client, uri, method, content);
                var retry = (result.StatusCode == HttpStatusCode.Unauthorized);

                // Loop while authentication failed, giving the application a chance to provide updated/different credentials.
                while (retry)
                {
                    var credentials = GetCallbackCredentials(uri);
                    if (credentials == null)
                    {
                        break;
                    }
                    InternalCredentials = credentials;
                    client.TransportSettings.Credentials = credentials;
                    result.Dispose();
                    result = ExecuteAction(client, uri, method, content);
                    retry = (result.StatusCode == HttpStatusCode.Unauthorized);
                }

                try
                {
                    result.Check(uri, method, _logger.Value);
                }
                catch
                {
                    result.Dispose();
                    throw;
                }
            }
            return result;
        }

        #endregion

        #region Execute HTTP actions

        /// <summary>
        /// Maps the verb to the matching HttpClient call and times it. The finally block logs every
        /// attempt at trace level and adds a warning when the attempt ran longer than TooLong,
        /// which is 10 seconds, whether or not it succeeded. The outer catch then disposes any
        /// response and translates the exception, so callers only see translated exceptions.
        /// </summary>
        private HttpResponseMessage ExecuteAction(Microsoft.Http.HttpClient client, Uri uri, string method)
        {
            var sw = new Stopwatch();
            sw.Start();
            HttpResponseMessage response = null;
            try
            {
                try
                {
                    switch (method)
                    {
                        case "GET":
                            response = client.Get(uri);
                            break;

                        case "DELETE":
                            response = client.Delete(uri);
                            break;

                        case "HEAD":
                            response = client.Head(uri);
                            break;

                        case "POST":
                            // POST and PUT without a request object send empty content. Its
                            // Content-Type and Content-Length are copied onto the client's default
                            // headers first, and the content is disposed once the call returns.
                            using (var content = CreateContentFromObject(string.Empty))
                            {
                                SetRequestHeadersFromContent(client, content);

                                response = client.Post(uri, content);
                            }
                            break;

                        case "PUT":
                            using (var content = CreateContentFromObject(string.Empty))
                            {
                                SetRequestHeadersFromContent(client, content);

                                response = client.Put(uri, content);
                            }
                            break;

                        default:

                            // An unsupported verb such as PATCH is thrown inside the timed try. It
                            // is therefore logged with its duration and reaches the caller as a
                            // ServiceMethodCallFailedException wrapping this ArgumentException.
                            throw new ArgumentException(WCFClientBaseLocalization.InvalidMethodExceptionString, method);
                    }
                }
                finally
                {
                    sw.Stop();
                    _performanceLogger.Value.Trace("Execute Action {0} {1} took {2}", method, uri, sw.Elapsed);

                    if (sw.Elapsed > TooLong)
                    {
                        _performanceLogger.Value.Warn("Execute Action {0} {1} took {2}, which is too long", method, uri, sw.Elapsed);
                    }
                }
                return response;
            }
            catch (Exception e)
            {
                sw.Stop();
                response?.Dispose();
                HandleServiceMethodCallException(uri, method, sw.Elapsed, e);
                throw;
            }
        }

        private HttpResponseMessage ExecuteAction<T>(Microsoft.Http.HttpClient client, Uri uri, T request, string method)
        {
            // The body is serialized once per call and disposed after the response arrives.
            // Serialization and header setup happen before the stopwatch starts, so that time is
            // not counted in the logged duration.
            using (var content = CreateContentFromObject(request))
            {
                SetRequestHeadersFromContent(client, content);
                    
                var sw = new Stopwatch();
                sw.Start();
                HttpResponseMessage response = null;
                try
                {
                    try
                    {
                        switch (method)
                        {
                            case "POST":
                                response = client.Post(uri, content);
                                break;

                            case "PUT":
                                response = client.Put(uri, content);
                                break;

                            default:
                                throw new ArgumentException(WCFClientBaseLocalization.InvalidMethodExceptionString, method);
                        }
                    }
                    finally
                    {
                        sw.Stop();
                        _performanceLogger.Value.Trace("Execute Action {0} {1} took {2}", method, uri, sw.Elapsed);

                        if (sw.Elapsed > TooLong)
                        {
                            _performanceLogger.Value.Warn("Execute Action {0} {1} took {2}, which is too long", method, uri, sw.Elapsed);
                        }
                    }
                    return response;
                }
                catch (Exception e)
                {
                    sw.Stop();
                    response?.Dispose();
                    HandleServiceMethodCallException(uri, method, sw.Elapsed, e);
                    throw;
                }
            }
        }
        
        private HttpResponseMessage ExecuteAction(Microsoft.Http.HttpClient client, Uri uri, string method, HttpContent content)
        {
            var sw = new Stopwatch();
            sw.Start();
            HttpResponseMessage response = null;
            try
            {
                try
                {
                    switch (method)
                    {
                        case "PUT":
                            // using (content) disposes the caller's content after the send, so
                            // from this point the content object belongs to this method.
                            using (content)
                            {
                                SetRequestHeadersFromContent(client, content);

                                response = client.Put(uri, content);
                            }
                            break;

                        case "POST":
                            using (content)
                            {
                                SetRequestHeadersFromContent(client, content);

                                response = client.Post(uri, content);
                            }
                            break;

                        default:
                            throw new ArgumentException(WCFClientBaseLocalization.InvalidMethodExceptionString, method);
                    }
                }
                finally
                {
                    sw.Stop();
                    _performanceLogger.Value.Trace("Execute Action {0} {1} took {2}", method, uri, sw.Elapsed);

                    if (sw.Elapsed > TooLong)
                    {
                        _performanceLogger.Value.Warn("Execute Action {0} {1} took {2}, which is too long", method, uri, sw.Elapsed);
                    }
                }
                return response;
            }
            catch (Exception e)
            {
                sw.Stop();
                response?.Dispose();
                HandleServiceMethodCallException(uri, method, sw.Elapsed, e);
                throw;
            }
        }

        #endregion


        /// <summary>
        /// Never returns normally, because every path ends in a throw; callers follow it with throw
        /// only to close their catch block. Only HttpStageProcessingException is examined, and its
        /// inner exception chooses the outcome. Anything else becomes a plain
        /// ServiceMethodCallFailedException wrapping e.
        /// </summary>
        private void HandleServiceMethodCallException(Uri uri, string method, TimeSpan elapsedTime, Exception e)
        {
            // Per http://www.odata.org/developers/protocols/json-format#ServerSidePROTOCOLErrorHandling the server can sometimes return meaningful
            // information via an http error response. Try to transform that into something useful.

            var stageException = e as HttpStageProcessingException;

            if (stageException != null)
            {
                var innerTimeoutException = stageException.InnerException as TimeoutException;
                var innerWebException = stageException.InnerException as WebException;
                // This is necessary as it seems a Timeout does not return a TimeoutException anymore
                var innerSocketException = stageException.InnerException as SocketException;

                // A TimeoutException, or a WebException whose status is Timeout, is logged as an
                // error and becomes a ServiceMethodCallTimedOutException carrying the elapsed
                // time.
                if ((innerTimeoutException != null) || (innerWebException != null && innerWebException.Status == WebExceptionStatus.Timeout))
                {
                    _logger.Value.ErrorException(e, "Timeout executing [{0} {1}] after {2}", method, uri, elapsedTime);
                    throw new ServiceMethodCallTimedOutException(uri, method, elapsedTime, e);
                }
                
                if (innerSocketException != null)
                {
                    // SocketException.ErrorCode holds the native socket error, which is compared
                    // against SocketError values. TimedOut becomes a timed-out exception without
                    // the error log above. ConnectionRefused, HostDown, HostUnreachable and
                    // HostNotFound get localized messages, and any other code reuses e.Message.
                    switch (innerSocketException.ErrorCode)
                    {
                        case (int)SocketError.TimedOut:
                            throw new ServiceMethodCallTimedOutException(uri, method, elapsedTime, e);

                        case (int)SocketError.ConnectionRefused:
                            throw new ServiceMethodCallFailedException(uri, method, WCFClientBaseLocalization.TheConnectionWasRefusedByTheRemoteMachineExceptionString, e);

                        case (int)SocketError.HostDown:
                        case (int)SocketError.HostUnreachable:
                            throw new ServiceMethodCallFailedException(uri, method, WCFClientBaseLocalization.TheRemoteMachineIsDownOrUnreachableExceptionString, e);

                        case (int)SocketError.HostNotFound:
                            throw new ServiceMethodCallFailedException(uri, method, WCFClientBaseLocalization.TheSpecifiedHostNameCouldNotBeFoundExceptionString, e);

                        default:
                            throw new ServiceMethodCallFailedException(uri, method, e.Message, e);
                    }
                }

                // Any other WebException with a non-success status is treated as an answer from
                // the server and wrapped in ClientServerErrorException with a ServerError built
                // from e. A WebException whose status is Success falls through to the general
                // failure.
                if (innerWebException != null && innerWebException.Status != WebExceptionStatus.Success)
                {
                    throw new ClientServerErrorException(uri, method, new ServerError(e));
                }
            }

            // All other exceptions are wrapped into a general failure, instead of surfacing every single exception type.
            throw new ServiceMethodCallFailedException(uri, method, e);
        }

        /// <summary>
        /// All three out parameters are set to null first, so the catch can dispose whatever was
        /// already created. Once StartSendHttpRequest returns, ownership of the client, body and
        /// message passes to the caller's continuation.
        /// </summary>
        private Task<HttpResponseMessage> GetTask(Uri uri, string method, out Microsoft.Http.HttpClient client, out HttpContent body, out HttpRequestMessage msg, string knownETag)
        {
            client = null;
            body = null;
            msg = null;

            try
            {
                client = GetHttpClient(knownETag);

                if (method == "PUT" || method == "POST")
                {
                    // Without a request object, POST and PUT carry empty content, and its headers
                    // are copied onto the client's defaults before the message is built.
                    body = CreateContentFromObject(string.Empty);
                    SetRequestHeadersFromContent(client, body);

                    msg = new HttpRequestMessage(method, uri, body);
                }
                else
                {
                    msg = new HttpRequestMessage(method, uri);
                }

                return StartSendHttpRequest(uri, method, client, msg);
            }
            catch
            {
                client?.Dispose();
                body?.Dispose();
                msg?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Uses a streaming client with no ETag. The caller's body is attached only for PUT and
        /// POST, and it is not disposed on failure here because this method did not create it.
        /// </summary>
        private Task<HttpResponseMessage> GetTask(Uri uri, string method, HttpContent body, out Microsoft.Http.HttpClient client, out HttpRequestMessage msg)
        {
            client = null;
            msg = null;

            try
            {
                client = GetHttpClient(string.Empty, streamData: true);

                if (method == "PUT" || method == "POST")
                {
                    msg = new HttpRequestMessage(method, uri, body);
                }
                else
                {
                    msg = new HttpRequestMessage(method, uri);
                }

                return StartSendHttpRequest(uri, method, client, msg);
            }
            catch
            {
                client?.Dispose();
                msg?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The request is serialized into a body whatever the verb. The synchronous
        /// ExecuteAction&lt;T&gt;, by contrast, rejects verbs other than POST and PUT.
        /// </summary>
        private Task<HttpResponseMessage> GetTask<T>(Uri uri, string method, T request, out Microsoft.Http.HttpClient client, out HttpContent body, out HttpRequestMessage msg, string knownETag)
        {
            client = null;
            body = null;
            msg = null;

            try
            {
                client = GetHttpClient(knownETag);

                body = CreateContentFromObject(request);
                SetRequestHeadersFromContent(client, body);
                msg = new HttpRequestMessage(method, uri, body);

                return StartSendHttpRequest(uri, method, client, msg);
            }
            catch
            {
                client?.Dispose();
                body?.Dispose();
                msg?.Dispose();
                throw;
            }
        }


        /// <summary>
        /// Races the BeginSend/EndSend operation against a one-shot timer set to the client's
        /// ConnectionTimeout. Both sides complete the TaskCompletionSource only through its Try
        /// methods, so whichever finishes first decides the outcome of the returned task. The timer
        /// fires at most once because its period is InfiniteTimeSpan.
        /// </summary>
        private Task<HttpResponseMessage> StartSendHttpRequest(Uri uri, string method, Microsoft.Http.HttpClient client, HttpRequestMessage message)
        {
            Timer timer = null;
            var sw = new Stopwatch();

            try
            {
                sw.Start();
                // FromAsync turns the BeginSend and EndSend pair into a task, calling BeginSend
                // immediately, so the request is under way once this line returns.
                var beginSendTask = Task.Factory.FromAsync<HttpRequestMessage, HttpResponseMessage>(client.BeginSend, client.EndSend, message, null);

                var timeout = client.TransportSettings.ConnectionTimeout;
                var result = new TaskCompletionSource<HttpResponseMessage>(beginSendTask.AsyncState);
                // If the timer fires first, it faults the returned task with a
                // ServiceMethodCallTimedOutException carrying the elapsed time and no inner
                // exception. The send itself is not cancelled.
                timer = new Timer(state =>
                                  {
                                      sw.Stop();
                                      ((TaskCompletionSource<HttpResponseMessage>) state).TrySetException(new ServiceMethodCallTimedOutException(uri, method, sw.Elapsed, null));
                                  }, result, timeout.Value, Timeout.InfiniteTimeSpan);


                // ExecuteSynchronously runs this continuation on the thread that completes the
                // send. Disposing the timer first stops a timeout that has not fired yet.
                beginSendTask.ContinueWith(t =>
                                           {
                                               timer.Dispose();
                                               sw.Stop();
                                               if (t.IsFaulted)
                                               {
                                                   try
                                                   {
                                                       // A failed send is passed through
                                                       // HandleServiceMethodCallException with its first
                                                       // inner exception, and the translated
                                                       // ServiceMethodCallFailedException faults the
                                                       // returned task.
                                                       HandleServiceMethodCallException(uri, method, sw.Elapsed, t.Exception.InnerExceptions.FirstOrDefault());
                                                   }
                                                   catch (ServiceMethodCallFailedException exc)
                                                   {
                                                       result.TrySetException(exc);
                                                   }
                                               }
                                               else if (!result.TrySetResult(t.Result))
                                               {
                                                   // TrySetResult fails only when the timer has already
                                                   // faulted the task. The late response then has no
                                                   // owner and is disposed here.
                                                   t.Result.Dispose();
                                               }
                                           }, TaskContinuationOptions.ExecuteSynchronously);

                return result.Task;
            }
            catch (Exception e)
            {
                // A synchronous failure while starting the send stops the timer if it was created
                // and is translated with zero elapsed time.
                sw.Stop();
                timer?.Dispose();
                HandleServiceMethodCallException(uri, method, TimeSpan.Zero, e);
                throw;
            }
        }

        /// <summary>
        /// Credentials set on the instance win over those in ClientAuthentication. With neither
        /// set, the null result makes the client send no credentials.
        /// </summary>
        private ICredentials GetCredentials()
        {
            if (InternalCredentials != null)
            {
                return InternalCredentials;
            }

            if (ClientAuthentication.InternalCredentials != null)
            {
                return ClientAuthentication.InternalCredentials;
            }

            return null;
        }

        /// <summary>
        /// If this instance has a callback, its answer is returned even when it is null;
        /// ClientAuthentication's callback is consulted only when the instance has none. A null
        /// result ends the 401 retry loop in the GetResponse overloads.
        /// </summary>
        private NetworkCredential GetCallbackCredentials(Uri uri)
        {
            if (GetAlternateCredentials != null)
            {
                return GetAlternateCredentials(uri);
            }

            if (ClientAuthentication.GetAlternateCredentials != null)
            {
                return ClientAuthentication.GetAlternateCredentials(uri);
            }

            return null;
        }

        /// <summary>
        /// A non-empty string becomes text content, a null or empty string typed as string becomes
        /// empty content, and anything else is serialized as a data contract. Example: string.Empty
        /// gives empty content, "abc" gives the text abc, and a contract object goes through
        /// HttpContentExtensions.CreateDataContract&lt;T&gt;.
        /// </summary>
        private static HttpContent CreateContentFromObject<T>(T obj)
        {
            // obj as string is null for any non-string object, so this branch handles only strings
            // with at least one character, even when T is object.
            if (!string.IsNullOrEmpty(obj as string))
            {
                return HttpContent.Create(obj.ToString());
            }

            // This test uses the static type, so an empty string passed as T object skips it and
            // is serialized as a data contract.
            if (typeof(T) == typeof(string))
            {
                return HttpContent.CreateEmpty();
            }

            return HttpContentExtensions.CreateDataContract<T>(obj);
        }

        /// <summary>
        /// Each call builds a fresh client and also rewrites process-wide ServicePointManager
        /// settings. A streaming call therefore lowers the default connection limit for service
        /// points created afterwards, until the next non-streaming call sets it back to 20.
        /// </summary>
        private Microsoft.Http.HttpClient GetHttpClient(string knownETag, bool oneWay = false, bool streamData = false)
        {
            if (!streamData)
            {
                ServicePointManager.DefaultConnectionLimit = DefaultConnectionLimit;
            }
            else
            {
                // Prevent all VMs from taking up connection from the pool while streaming.
                ServicePointManager.DefaultConnectionLimit = 2;
            }

            // Idle connections are closed after 20000 ms. Expect100Continue makes requests with a
            // body wait for the server's 100 Continue reply before the body is sent.
            ServicePointManager.MaxServicePointIdleTime = 20000; // 20 seconds
            ServicePointManager.Expect100Continue = true;

            var client = new Microsoft.Http.HttpClient();
            try
            {
                // evaluate whether there is any user data available
                if (HttpContext.Current != null)
                {
                    // When running inside an ASP.NET request, the caller's LOGON_USER and
                    // HTTP_HOST server variables are forwarded as headers, escaped with the data
                    // escaper and the URI escaper respectively.
                    client.DefaultHeaders["LOGON_USER"] = Uri.EscapeDataString(HttpContext.Current.Request.ServerVariables.Get("LOGON_USER"));
                    client.DefaultHeaders["HTTP_HOST"] = Uri.EscapeUriString(HttpContext.Current.Request.ServerVariables.Get("HTTP_HOST"));
                }

                // one-way mode preference needs to be communicated - behind the scenes
                if (oneWay)
                {
                    // Only clients built by the SendOneWay overloads carry this header.
                    client.DefaultHeaders["OneWay"] = bool.TrueString;
                }
                    
                if (IncludeTimestampIntoRequest)
                {
                    // The timestamp is the 100-nanosecond tick count of the current UTC time,
                    // written with the invariant culture so no group separators appear.
                    var timestamp = DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture);
                    client.DefaultHeaders["Timestamp"] = timestamp;
                    _logger.Value.Debug("Issuing http request with time stamp {0}", timestamp);
                }

                client.DefaultHeaders.IfNoneMatch.AddString(knownETag);

                // Credentials are resolved once, when the client is created. Later changes to
                // InternalCredentials only reach clients built afterwards, except where a retry
                // loop updates a live client directly.
                client.TransportSettings.Credentials = GetCredentials();

                // ConnectionTimeout also serves as the due time of the timeout timer in
                // StartSendHttpRequest, so it bounds the whole asynchronous send and not just
                // connecting.
                client.TransportSettings.ConnectionTimeout = ClientAuthentication.TimeoutSettings.ConnectionTimeout;
                client.TransportSettings.ReadWriteTimeout = ClientAuthentication.TimeoutSettings.ReadWriteTimeout;

                // Every client certificate from ClientAuthentication is attached to every client,
                // for both the streaming and non-streaming paths.
                foreach (var cert in ClientAuthentication.ClientCertificates)
                {
                    client.TransportSettings.ClientCertificates.Add(cert);
                }

                // The validation callback is process-wide and is installed only while none is set.
                // The first instance to build a client therefore binds the global callback to its
                // own CertificateValidation, and the callbacks of later instances are not
                // consulted by it.
                if (ServicePointManager.ServerCertificateValidationCallback == null)
                {
                    ServicePointManager.ServerCertificateValidationCallback = CertificateValidation;
                }

                return client;
            }
            catch
            {
                // A failure while configuring the client disposes it before rethrowing, so no
                // half-built client escapes.
                client.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Evaluates the local callback if available or ClientAuthentications as fallback to validate the certificate
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="sslPolicyErrors">The SSL policy errors.</param>
        /// <returns><c>True</c> if the certificate is accepted.</returns>
        private bool CertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // The order of preference is this instance's callback, then ClientAuthentication's
            // callback, then IsValid, which tolerates chain and name-mismatch errors. A callback
            // that is set decides alone, and IsValid does not override its false.
            if (CertificateValidationCallback != null)
            {
                return CertificateValidationCallback(sender, certificate, chain, sslPolicyErrors);
            }

            if (ClientAuthentication.CertificateValidationCallback != null)
            {
                return ClientAuthentication.CertificateValidationCallback(sender, certificate, chain, sslPolicyErrors);
            }

            return IsValid(sslPolicyErrors);
        }

        /// <summary>
        /// The flags leave only the faulted case, so the logging continuation runs only when the
        /// task faults, and it logs task.Exception, the AggregateException. The logging task is not
        /// kept; the original task is returned so callers still observe the fault themselves.
        /// </summary>
        private T CaptureTaskExceptions<T>(T task) where T : Task
        {
            task.ContinueWith(_ => { _logger.Value.ErrorException(task.Exception, "A WCF client request method failed"); },
                              TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously);

            return task;
        }

        private ILogger CreateLogger()
        {
            // GetType() gives the runtime type, so subclasses get their own logger names.
            return LoggerFactory.Instance.GetLogger(GetType());
        }

        private ILogger CreatePerformanceLogger()
        {
            // Derives its name from the main logger by prefixing Performance., which creates the
            // main logger first if needed.
            return LoggerFactory.Instance.GetLogger("Performance." + _logger.Value.Name);
        }

        /// <summary>
        /// Takes an async request and processes it over a task
        /// </summary>
        /// <param name="asyncOperation">The async operation.</param>
        private void ProcessAsyncOperation(IAsyncOperation asyncOperation)
        {
            // Fire and forget: the operation runs on a pool task, and using disposes it when
            // Process finishes or throws. Failures are logged at trace level only, so they never
            // reach the caller of the one-way method.
            Task.Factory.StartNew(() =>
                                  {
                                      try
                                      {
                                          using (asyncOperation)
                                          {
                                              asyncOperation.Process();
                                          }
                                      }
                                      catch (Exception exc)
                                      {
                                          _logger.Value.TraceException(exc, "Async One Way operation has failed");
                                      }
                                  }).IgnoreExceptions();
        }

        private static void SetRequestHeadersFromContent(Microsoft.Http.HttpClient client, HttpContent content)
        {
            // Content-Type and Content-Length go on the client's default headers, so they apply to
            // every later request from this client. Content-Length is set only when HasLength
            // reports a known length and is written with the invariant culture.
            client.DefaultHeaders["Content-Type"] = content.ContentType;

            if (content.HasLength())
            {
                client.DefaultHeaders["Content-Length"] = content.GetLength().ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}

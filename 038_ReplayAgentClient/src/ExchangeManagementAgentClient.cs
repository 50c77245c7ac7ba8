/*
 * Wraps an exchange-management agent service behind client methods: file-transfer session calls
 * (open, read, end, cancel) and a file-information lookup. Each operation has a blocking form and
 * a Task-returning "Start" form. Each method binds a relative UriTemplate against Uri, passing
 * path values through ParameterEncoder.Encode, and also fills a positional list for the in-memory
 * path. When DoInMemoryCalls is set, most operations call the service by contract and operation
 * name; otherwise they make HTTP calls through the base client. The stream reads and the
 * ETag-aware lookups always go over HTTP. Most calls are bracketed by WebPerformanceLogger
 * StartMark/EndMark under the contract method's name.
 */
using Replay.Agent.Contracts.Exchange;
using Replay.Common.Contracts.FileTransferring;
using Replay.Profiling;
using System;
using System.IO;
using System.Threading.Tasks;
using WCFClientBase;
using System.Collections.Generic;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Every method here builds its address from the Uri held by ClientBase, so all routes are
    /// relative to the "exchangedll/" root set in the constructor.
    /// </summary>
    public class ExchangeManagementAgentClient : ClientBase, IExchangeManagementAgentClient
    {
        internal ExchangeManagementAgentClient(WCFClientBase.IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "exchangedll/"))
        {
            // Read back as base.DoInMemoryCalls to choose between the in-memory and HTTP branches.
            // ContinueTransmitFile, CachedGetExchangeDllInfo and their Start forms do not consult
            // it.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Stored on the base class; no method in this class reads it directly.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        public void ResetConnection()
        {
            // Passes the exchangedll-rooted Uri, not the address given to the constructor, so the
            // reset targets the same root every call here uses.
            base.ResetConnection(Uri);
        }

        /// <summary>
        /// Opens a transfer session by POSTing the request object as the body. The template has no
        /// variables and the parameter collection stays empty, so binding just appends the segment:
        /// ".../exchangedll/" gives ".../exchangedll/newsession/".
        /// </summary>
        public Replay.Common.Contracts.FileTransferring.FileTransmitResponse StartNewFileTransmitSession(Replay.Common.Contracts.FileTransferring.FileTransmitRequest fileTransmitRequest)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("newsession/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(fileTransmitRequest);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Only the concrete WebPerformanceLoggerImplementation gets a fresh GUID as the
                // mark id, so each call's start and end pair up uniquely. Any other logger
                // receives string.Empty.
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark label is the contract operation name
                // (IExchangeManagement.StartNewFileTransmitSession), not this client method's
                // name. The blocking and Start forms therefore log under the same label.
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.StartNewFileTransmitSession()");
                // In-memory dispatch is by contract interface name and operation name as strings,
                // with inMemoryParameters in the operation's argument order. Renaming the contract
                // operation requires changing these literals.
                Replay.Common.Contracts.FileTransferring.FileTransmitResponse result = base.ExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileTransmitResponse>("Replay.Agent.Contracts.Exchange.IExchangeManagement", "StartNewFileTransmitSession", inMemoryParameters);
                // EndMark sits after the call returns, so the measured span covers the whole
                // service call.
                logger.EndMark(id);
                return result;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.StartNewFileTransmitSession()");
                // HTTP path: the request is sent as a POST body and the response is deserialized
                // as FileTransmitResponse.
                Replay.Common.Contracts.FileTransferring.FileTransmitResponse result = base.ExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileTransmitResponse, Replay.Common.Contracts.FileTransferring.FileTransmitRequest>(uriTemplate.BindByName(Uri, parameters), fileTransmitRequest, "POST");
                logger.EndMark(id);
                return result;
            }
        }

        /// <summary>
        /// Task form of StartNewFileTransmitSession with the same route, body and mark label. The
        /// mark is closed by a continuation instead of inline.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.Contracts.FileTransferring.FileTransmitResponse> StartStartNewFileTransmitSession(Replay.Common.Contracts.FileTransferring.FileTransmitRequest fileTransmitRequest)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("newsession/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(fileTransmitRequest);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.StartNewFileTransmitSession()");
                Task<Replay.Common.Contracts.FileTransferring.FileTransmitResponse> task = base.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileTransmitResponse>("Replay.Agent.Contracts.Exchange.IExchangeManagement", "StartNewFileTransmitSession", inMemoryParameters);
                // ContinueWith with default options runs whether the task completes, faults or is
                // cancelled, so the mark is ended in every outcome. The continuation task itself
                // is discarded.
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                // The original task is returned, not the continuation, so awaiting callers see the
                // service result or exception and do not wait for EndMark.
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.StartNewFileTransmitSession()");
                // Same POST to newsession/ as the blocking form, started without waiting.
                Task<Replay.Common.Contracts.FileTransferring.FileTransmitResponse> task = base.StartExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileTransmitResponse, Replay.Common.Contracts.FileTransferring.FileTransmitRequest>(uriTemplate.BindByName(Uri, parameters), fileTransmitRequest, "POST");
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                return task;
            }
        }

        /// <summary>
        /// Reads the next block of an open session as a raw Stream. bytesToRead is a string placed
        /// in the path: session "s1" and "4096" give ".../exchangedll/sessions/s1/data/4096" (after
        /// encoding). This method always uses HTTP POST and records no performance mark.
        /// </summary>
        public System.IO.Stream ContinueTransmitFile(string fileTransmitSessionId, string bytesToRead)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("sessions/{fileTransmitSessionId}/data/{bytesToRead}");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            // Both values are encoded before BindByName so they fit into single path segments of
            // the template.
            parameters.Add("fileTransmitSessionId", WCFClientBase.ParameterEncoder.Encode(fileTransmitSessionId));
            parameters.Add("bytesToRead", WCFClientBase.ParameterEncoder.Encode(bytesToRead));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileTransmitSessionId);
            inMemoryParameters.Add(bytesToRead);
            // The stream comes from the base client directly; reading and disposing it is left to
            // the caller.
            return base.StreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
        }

        /// <summary>
        /// Task form of ContinueTransmitFile: the same route and POST, always over HTTP, with no
        /// performance mark.
        /// </summary>
        public System.Threading.Tasks.Task<System.IO.Stream> StartContinueTransmitFile(string fileTransmitSessionId, string bytesToRead)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("sessions/{fileTransmitSessionId}/data/{bytesToRead}");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileTransmitSessionId", WCFClientBase.ParameterEncoder.Encode(fileTransmitSessionId));
            parameters.Add("bytesToRead", WCFClientBase.ParameterEncoder.Encode(bytesToRead));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileTransmitSessionId);
            inMemoryParameters.Add(bytesToRead);
            return base.StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
        }

        /// <summary>
        /// Closes a session with a POST to "sessions/{fileTransmitSessionId}/". It shares that
        /// address with CancelTransmitFile; only the HTTP verb tells them apart.
        /// </summary>
        public void EndTransmitFile(string fileTransmitSessionId)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("sessions/{fileTransmitSessionId}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileTransmitSessionId", WCFClientBase.ParameterEncoder.Encode(fileTransmitSessionId));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileTransmitSessionId);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.EndTransmitFile()");
                // No result is expected, so the non-generic in-memory overload is used with the
                // session id as the only argument.
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeManagement", "EndTransmitFile", inMemoryParameters);
                logger.EndMark(id);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.EndTransmitFile()");
                // POST with no body on the session address; the verb is what selects the end
                // operation on the service side.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                logger.EndMark(id);
            }
        }

        /// <summary>
        /// Task form of EndTransmitFile. The returned Task carries no value, and the mark is closed
        /// by a continuation.
        /// </summary>
        public System.Threading.Tasks.Task StartEndTransmitFile(string fileTransmitSessionId)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("sessions/{fileTransmitSessionId}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileTransmitSessionId", WCFClientBase.ParameterEncoder.Encode(fileTransmitSessionId));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileTransmitSessionId);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.EndTransmitFile()");
                // The non-generic in-memory start overload yields a plain Task for an operation
                // with no return value.
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeManagement", "EndTransmitFile", inMemoryParameters);
                // Runs after the call finishes in any state, closing the mark that was opened
                // above.
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.EndTransmitFile()");
                // Same POST to the session address as the blocking form.
                Task task = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                return task;
            }
        }

        /// <summary>
        /// Cancels a session on the same "sessions/{fileTransmitSessionId}/" address that
        /// EndTransmitFile uses. Over HTTP it sends DELETE instead of POST.
        /// </summary>
        public void CancelTransmitFile(string fileTransmitSessionId)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("sessions/{fileTransmitSessionId}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileTransmitSessionId", WCFClientBase.ParameterEncoder.Encode(fileTransmitSessionId));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileTransmitSessionId);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.CancelTransmitFile()");
                // In-memory, the operation name "CancelTransmitFile" picks the cancel operation,
                // since no verb is involved.
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeManagement", "CancelTransmitFile", inMemoryParameters);
                logger.EndMark(id);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.CancelTransmitFile()");
                // DELETE is what separates cancel from end on the HTTP path.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
                logger.EndMark(id);
            }
        }

        /// <summary>
        /// Task form of CancelTransmitFile with the same DELETE route and the same mark label.
        /// </summary>
        public System.Threading.Tasks.Task StartCancelTransmitFile(string fileTransmitSessionId)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("sessions/{fileTransmitSessionId}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileTransmitSessionId", WCFClientBase.ParameterEncoder.Encode(fileTransmitSessionId));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileTransmitSessionId);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.CancelTransmitFile()");
                // The in-memory start call returns a Task, and the caller gets it back unchanged
                // after the continuation is attached.
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Exchange.IExchangeManagement", "CancelTransmitFile", inMemoryParameters);
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.CancelTransmitFile()");
                // DELETE on the session address, started without waiting.
                Task task = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                return task;
            }
        }

        /// <summary>
        /// Fetches information about a named file with a GET to "{fileName}/". For example, "a.dll"
        /// binds to ".../exchangedll/a.dll/" after encoding, beside the fixed "newsession/" and
        /// "sessions/" routes.
        /// </summary>
        public Replay.Common.Contracts.FileTransferring.FileInformation GetExchangeDllInfo(string fileName)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{fileName}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileName", WCFClientBase.ParameterEncoder.Encode(fileName));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            // The in-memory path receives the raw file name, while the HTTP path receives the
            // encoded value.
            inMemoryParameters.Add(fileName);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.GetExchangeDllInfo()");
                Replay.Common.Contracts.FileTransferring.FileInformation result = base.ExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>("Replay.Agent.Contracts.Exchange.IExchangeManagement", "GetExchangeDllInfo", inMemoryParameters);
                logger.EndMark(id);
                return result;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.GetExchangeDllInfo()");
                // GET with no body; the response is deserialized as FileInformation.
                Replay.Common.Contracts.FileTransferring.FileInformation result = base.ExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>(uriTemplate.BindByName(Uri, parameters), "GET");
                logger.EndMark(id);
                return result;
            }
        }

        /// <summary>
        /// Task form of GetExchangeDllInfo, using the same GET route and mark label.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.Contracts.FileTransferring.FileInformation> StartGetExchangeDllInfo(string fileName)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{fileName}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileName", WCFClientBase.ParameterEncoder.Encode(fileName));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileName);
            if (base.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.GetExchangeDllInfo()");
                // The in-memory start call resolves GetExchangeDllInfo by name and returns a typed
                // task.
                Task<Replay.Common.Contracts.FileTransferring.FileInformation> task = base.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>("Replay.Agent.Contracts.Exchange.IExchangeManagement", "GetExchangeDllInfo", inMemoryParameters);
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.GetExchangeDllInfo()");
                // The HTTP GET is started, and the mark is closed once it finishes.
                Task<Replay.Common.Contracts.FileTransferring.FileInformation> task = base.StartExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>(uriTemplate.BindByName(Uri, parameters), "GET");
                task.ContinueWith(t =>
                {
                    logger.EndMark(id);
                    return;
                });
                return task;
            }
        }

        /// <summary>
        /// ETag-aware form of GetExchangeDllInfo on the same route. It always goes over HTTP,
        /// passing knownETag to the base overload that returns a CachedResponse wrapper instead of
        /// a bare FileInformation.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Common.Contracts.FileTransferring.FileInformation> CachedGetExchangeDllInfo(string fileName, string knownETag)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{fileName}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileName", WCFClientBase.ParameterEncoder.Encode(fileName));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileName);
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The mark label matches the uncached lookup, so profiler entries for cached and
            // uncached calls are grouped under one name.
            logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.GetExchangeDllInfo()");
            // This three-argument overload returns CachedResponse<FileInformation>, unlike the
            // two-argument one used by GetExchangeDllInfo.
            WCFClientBase.CachedResponse<Replay.Common.Contracts.FileTransferring.FileInformation> result = base.ExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(id);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetExchangeDllInfo: the same route and ETag, always over HTTP, with
        /// the mark closed when the task finishes.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.FileTransferring.FileInformation>> StartCachedGetExchangeDllInfo(string fileName, string knownETag)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{fileName}/");
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("fileName", WCFClientBase.ParameterEncoder.Encode(fileName));
            System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
            inMemoryParameters.Add(fileName);
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Agent.Contracts.Exchange.IExchangeManagement.GetExchangeDllInfo()");
            Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.FileTransferring.FileInformation>> task = base.StartExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // Default ContinueWith runs after success, fault or cancellation alike, so the mark
            // opened above is always ended.
            task.ContinueWith(t =>
            {
                logger.EndMark(id);
                return;
            });
            // The CachedResponse task is returned directly; callers observe its result or fault,
            // not the continuation's.
            return task;
        }
    }
}

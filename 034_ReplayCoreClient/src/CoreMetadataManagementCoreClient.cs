/*
 * Calls the core metadata service, either over HTTP against a base address ending in metadata/ or,
 * when DoInMemoryCalls is set, by passing the contract name, method name and an argument list to
 * an in-process dispatch on ClientBase. Four read operations each come in four forms: blocking,
 * Task-returning Start, ETag-aware Cached and StartCached. One write operation comes in a blocking
 * and a Task form. Each method builds a fresh UriTemplate, a collection of encoded path values and
 * a list of raw arguments, then picks a dispatch path; the Cached forms have no in-memory branch
 * and always use HTTP. Every call is bracketed by StartMark and EndMark on
 * WebPerformanceLogger.Current, under the "WCF" category and a contract-qualified label.
 */
namespace Replay.Core.Client
{

    using Replay.Common.Contracts.Metadata;
    using Replay.Profiling;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using WCFClientBase;
    
    
    /// <summary>
    /// Declares no fields of its own; the constructor only sets inherited members, and every
    /// operation builds its request from scratch, so the base address fixed at construction is the
    /// only thing the calls share.
    /// </summary>
    public class CoreMetadataManagementCoreClient : ClientBase, ICoreMetadataManagementCoreClient
    {
        
        /// <summary>
        /// The base address is resolved as a relative URI against uri by standard URI resolution: a
        /// base path of /api/ gives /api/metadata/, but /api without a trailing slash has its last
        /// segment replaced, giving /metadata/. Every template below is bound relative to this.Uri.
        /// </summary>
        internal CoreMetadataManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
                base(clientProxy, new Uri(uri, "metadata/"))
        {
            // Read by every non-Cached method to choose in-process dispatch over HTTP; the four
            // Cached methods never check it.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        public void ResetConnection()
        {
            // Passes the address held in this.Uri to the base overload, so the reset targets the
            // same endpoint that every template in this class binds against.
            this.ResetConnection(this.Uri);
        }
        
        /// <summary>
        /// Blocking fetch of the full CoreMetadata from the root of the metadata address. The
        /// in-memory branch returns early, so the HTTP code below runs only when DoInMemoryCalls is
        /// false.
        /// </summary>
        public CoreMetadata GetCurrent()
        {
            // An empty template binds to the base address itself, so the GET goes to the metadata
            // root with no extra path segment.
            UriTemplate uriTemplate = new UriTemplate(@"");
            NameValueCollection nameValueCollection = new NameValueCollection();
            // Stays empty because the contract method takes no parameters; on the in-memory path
            // it is handed over as the argument list.
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLoggerImplementation loggerImplementationGetCurrent = WebPerformanceLogger.Current as WebPerformanceLoggerImplementation;
                // The as-cast yields null for any other logger type, so only a
                // WebPerformanceLoggerImplementation gets a freshly generated GUID as mark id; any
                // other logger receives string.Empty for both StartMark and EndMark.
                var GetCurrentMarkGuid = loggerImplementationGetCurrent != null ? Guid.NewGuid().ToString() : string.Empty;
                // Current is read again here rather than through the cast variable, so the mark is
                // still recorded on whatever logger is current even when the cast produced null.
                WebPerformanceLogger.Current.StartMark(GetCurrentMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrent()");
                // The contract and method are named by string literals, so renaming the contract
                // method does not update them at compile time. If this call throws, EndMark below
                // is not reached and the exception propagates to the caller.
                CoreMetadata result = this.ExecuteInMemoryServiceCall<CoreMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCurrent", arguments);
                WebPerformanceLogger.Current.EndMark(GetCurrentMarkGuid);
                return result;
            }
            // The HTTP path reads Current once and keeps it, so StartMark and EndMark reach the
            // same logger instance even if Current changes during the request.
            WebPerformanceLogger clientBaseLoggerImplementation = WebPerformanceLogger.Current;
            var clientBaseMarkGuid = clientBaseLoggerImplementation is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            clientBaseLoggerImplementation.StartMark(clientBaseMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrent()");
            {
                // BindByName fills the template from the collection, which is empty here, and the
                // result is the GET issued through ClientBase. EndMark runs only after a normal
                // return; on an exception the mark is left open.
                CoreMetadata clientBaseResult = this.ExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                clientBaseLoggerImplementation.EndMark(clientBaseMarkGuid);
                return clientBaseResult;
            }
        }
        
        /// <summary>
        /// Task form of GetCurrent with the same choice between in-memory and HTTP. StartMark fires
        /// synchronously before the task is created and EndMark is attached as a continuation, so
        /// the mark spans the whole asynchronous operation rather than just its start.
        /// </summary>
        public Task<CoreMetadata> StartGetCurrent()
        {
            UriTemplate uriTemplate = new UriTemplate(@"");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // Same mark-id rule as the blocking form, written as an is-test instead of an
                // as-cast; both the logger and the id are captured by the continuation below.
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrent()");
                {
                    Task<CoreMetadata> result = this.StartExecuteInMemoryServiceCall<CoreMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCurrent", arguments);
                    // ContinueWith with no options runs after any completion, including faults and
                    // cancellation, so the mark is closed either way. The continuation task is
                    // discarded and the original task is returned, so the caller sees the service
                    // result or exception unchanged, and EndMark may run before or after the
                    // caller's own await resumes.
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrent()");
                {
                    // The HTTP branch uses the same bracket, passing the bound URI and the GET
                    // verb, as the blocking call does.
                    Task<CoreMetadata> result = this.StartExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// ETag-aware fetch of the same root resource as GetCurrent. It always goes over HTTP, even
        /// when DoInMemoryCalls is true, since it has no in-memory branch. knownETag is passed
        /// unchanged to ClientBase, with no null or empty check here, and what the CachedResponse
        /// holds for a matching tag is decided there.
        /// </summary>
        public CachedResponse<CoreMetadata> CachedGetCurrent(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            WebPerformanceLogger loggerImplementationCachedGetCurrent = WebPerformanceLogger.Current;
            var markGuidCachedGetCurrent = loggerImplementationCachedGetCurrent is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // Uses the same label as GetCurrent, so plain and ETag-aware timings are recorded
            // under one name and can be told apart only by their mark ids.
            loggerImplementationCachedGetCurrent.StartMark(markGuidCachedGetCurrent, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrent()");
            {
                // The three-argument overload returns CachedResponse<T> rather than T; the type
                // argument names the payload, not the wrapper.
                CachedResponse<CoreMetadata> result = this.ExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                loggerImplementationCachedGetCurrent.EndMark(markGuidCachedGetCurrent);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous ETag-aware form that, like CachedGetCurrent, has only the HTTP branch. The
        /// extra block braces serve only to scope the logger and mark-id locals.
        /// </summary>
        public Task<CachedResponse<CoreMetadata>> StartCachedGetCurrent(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrent()");
                {
                    Task<CachedResponse<CoreMetadata>> result = this.StartExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                    // Closes the mark after any outcome of the conditional request, including a
                    // fault, while the caller keeps the original task.
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// Blocking fetch of CoreSummaryMetadata. It follows the same steps as GetCurrent,
        /// differing only in the path segment, the result type and the contract method name.
        /// </summary>
        public CoreSummaryMetadata GetCurrentSummary()
        {
            // Binds to the summary segment below the metadata base address.
            UriTemplate uriTemplate = new UriTemplate(@"summary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLoggerImplementation loggerImplementationGetCurrentSummary = WebPerformanceLogger.Current as WebPerformanceLoggerImplementation;
                var GetCurrentSummaryMarkGuid = loggerImplementationGetCurrentSummary != null ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(GetCurrentSummaryMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrentSummary()");
                // Both dispatch paths use the same label, so in-memory and HTTP timings of this
                // operation share one name; only the dispatch differs.
                CoreSummaryMetadata result = this.ExecuteInMemoryServiceCall<CoreSummaryMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCurrentSummary", arguments);
                WebPerformanceLogger.Current.EndMark(GetCurrentSummaryMarkGuid);
                return result;
            }
            WebPerformanceLogger clientBaseLoggerImplementation = WebPerformanceLogger.Current;
            var clientBaseMarkGuid = clientBaseLoggerImplementation is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            clientBaseLoggerImplementation.StartMark(clientBaseMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrentSummary()");
            {
                CoreSummaryMetadata clientBaseResult = this.ExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                clientBaseLoggerImplementation.EndMark(clientBaseMarkGuid);
                return clientBaseResult;
            }
        }
        
        /// <summary>
        /// Task form of GetCurrentSummary. The mark opens before the task starts and is closed by a
        /// continuation.
        /// </summary>
        public Task<CoreSummaryMetadata> StartGetCurrentSummary()
        {
            UriTemplate uriTemplate = new UriTemplate(@"summary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrentSummary()");
                {
                    // The in-memory dispatch also returns a task here, so the caller gets the same
                    // Task<CoreSummaryMetadata> whatever DoInMemoryCalls holds.
                    Task<CoreSummaryMetadata> result = this.StartExecuteInMemoryServiceCall<CoreSummaryMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCurrentSummary", arguments);
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrentSummary()");
                {
                    // HTTP variant of the same call; the template has no placeholders, so binding
                    // only appends the summary segment.
                    Task<CoreSummaryMetadata> result = this.StartExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// ETag-aware summary fetch that always uses HTTP. knownETag goes straight to ClientBase
        /// without any check in this method.
        /// </summary>
        public CachedResponse<CoreSummaryMetadata> CachedGetCurrentSummary(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"summary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            WebPerformanceLogger loggerImplementationCachedGetCurrentSummary = WebPerformanceLogger.Current;
            var markGuidCachedGetCurrentSummary = loggerImplementationCachedGetCurrentSummary is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            loggerImplementationCachedGetCurrentSummary.StartMark(markGuidCachedGetCurrentSummary, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrentSummary()");
            {
                // Returns the wrapper built by ClientBase. As in the other blocking calls, EndMark
                // is reached only when this returns normally.
                CachedResponse<CoreSummaryMetadata> result = this.ExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                loggerImplementationCachedGetCurrentSummary.EndMark(markGuidCachedGetCurrentSummary);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous ETag-aware summary fetch that always uses HTTP, with the mark closed in a
        /// continuation whatever the outcome.
        /// </summary>
        public Task<CachedResponse<CoreSummaryMetadata>> StartCachedGetCurrentSummary(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"summary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCurrentSummary()");
                {
                    Task<CachedResponse<CoreSummaryMetadata>> result = this.StartExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// Blocking fetch of CoreMetadata from the cached segment. Unlike CachedGetCurrent, it
        /// takes no ETag and returns the bare CoreMetadata. It targets its own path and contract
        /// method rather than being a conditional form of GetCurrent.
        /// </summary>
        public CoreMetadata GetCached()
        {
            // Binds to the cached segment below the metadata base address.
            UriTemplate uriTemplate = new UriTemplate(@"cached");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLoggerImplementation loggerImplementationGetCached = WebPerformanceLogger.Current as WebPerformanceLoggerImplementation;
                var GetCachedMarkGuid = loggerImplementationGetCached != null ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(GetCachedMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCached()");
                // Dispatches to the contract method GetCached, so the in-memory target differs
                // from GetCurrent as well as the HTTP path.
                CoreMetadata result = this.ExecuteInMemoryServiceCall<CoreMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCached", arguments);
                WebPerformanceLogger.Current.EndMark(GetCachedMarkGuid);
                return result;
            }
            WebPerformanceLogger clientBaseLoggerImplementation = WebPerformanceLogger.Current;
            var clientBaseMarkGuid = clientBaseLoggerImplementation is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            clientBaseLoggerImplementation.StartMark(clientBaseMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCached()");
            {
                CoreMetadata clientBaseResult = this.ExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                clientBaseLoggerImplementation.EndMark(clientBaseMarkGuid);
                return clientBaseResult;
            }
        }
        
        /// <summary>
        /// Task form of GetCached, choosing between in-memory and HTTP the same way as the blocking
        /// form.
        /// </summary>
        public Task<CoreMetadata> StartGetCached()
        {
            UriTemplate uriTemplate = new UriTemplate(@"cached");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCached()");
                {
                    // The in-memory task is returned as-is, with only the EndMark continuation
                    // hung off it.
                    Task<CoreMetadata> result = this.StartExecuteInMemoryServiceCall<CoreMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCached", arguments);
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCached()");
                {
                    Task<CoreMetadata> result = this.StartExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// Conditional request against the cached segment, the ETag-aware counterpart of GetCached.
        /// It always uses HTTP, whatever DoInMemoryCalls holds.
        /// </summary>
        public CachedResponse<CoreMetadata> CachedGetCached(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"cached");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            WebPerformanceLogger loggerImplementationCachedGetCached = WebPerformanceLogger.Current;
            var markGuidCachedGetCached = loggerImplementationCachedGetCached is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            loggerImplementationCachedGetCached.StartMark(markGuidCachedGetCached, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCached()");
            {
                // knownETag is the third argument, which selects the overload returning
                // CachedResponse<CoreMetadata>.
                CachedResponse<CoreMetadata> result = this.ExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                loggerImplementationCachedGetCached.EndMark(markGuidCachedGetCached);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous ETag-aware form of GetCached that always uses HTTP. The mark shares the
        /// GetCached label with the other three forms of this operation.
        /// </summary>
        public Task<CachedResponse<CoreMetadata>> StartCachedGetCached(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"cached");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCached()");
                {
                    // The returned task carries the CachedResponse wrapper; the continuation only
                    // closes the mark and does not look at the result.
                    Task<CachedResponse<CoreMetadata>> result = this.StartExecuteServiceCall<CoreMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// Blocking fetch of CoreSummaryMetadata from the cachedsummary segment, following the same
        /// steps as GetCurrentSummary.
        /// </summary>
        public CoreSummaryMetadata GetCachedSummary()
        {
            // cachedsummary is a single segment, not cached/summary, so it sits directly under the
            // metadata base address beside the other paths.
            UriTemplate uriTemplate = new UriTemplate(@"cachedsummary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLoggerImplementation loggerImplementationGetCachedSummary = WebPerformanceLogger.Current as WebPerformanceLoggerImplementation;
                var GetCachedSummaryMarkGuid = loggerImplementationGetCachedSummary != null ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(GetCachedSummaryMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCachedSummary()");
                // Dispatches to the contract method GetCachedSummary with an empty argument list.
                CoreSummaryMetadata result = this.ExecuteInMemoryServiceCall<CoreSummaryMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCachedSummary", arguments);
                WebPerformanceLogger.Current.EndMark(GetCachedSummaryMarkGuid);
                return result;
            }
            WebPerformanceLogger clientBaseLoggerImplementation = WebPerformanceLogger.Current;
            var clientBaseMarkGuid = clientBaseLoggerImplementation is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            clientBaseLoggerImplementation.StartMark(clientBaseMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCachedSummary()");
            {
                CoreSummaryMetadata clientBaseResult = this.ExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                clientBaseLoggerImplementation.EndMark(clientBaseMarkGuid);
                return clientBaseResult;
            }
        }
        
        /// <summary>
        /// Task form of GetCachedSummary. Mark handling and the return of the original task match
        /// the other Start methods.
        /// </summary>
        public Task<CoreSummaryMetadata> StartGetCachedSummary()
        {
            UriTemplate uriTemplate = new UriTemplate(@"cachedsummary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCachedSummary()");
                {
                    // When DoInMemoryCalls is true this is the only task created; the HTTP block
                    // below is not reached.
                    Task<CoreSummaryMetadata> result = this.StartExecuteInMemoryServiceCall<CoreSummaryMetadata>("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "GetCachedSummary", arguments);
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCachedSummary()");
                {
                    Task<CoreSummaryMetadata> result = this.StartExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET");
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// ETag-aware form of GetCachedSummary. It always uses HTTP and returns the ClientBase
        /// wrapper.
        /// </summary>
        public CachedResponse<CoreSummaryMetadata> CachedGetCachedSummary(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"cachedsummary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            WebPerformanceLogger loggerImplementationCachedGetCachedSummary = WebPerformanceLogger.Current;
            var markGuidCachedGetCachedSummary = loggerImplementationCachedGetCachedSummary is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            loggerImplementationCachedGetCachedSummary.StartMark(markGuidCachedGetCachedSummary, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCachedSummary()");
            {
                // EndMark is skipped if this call throws, leaving the mark open.
                CachedResponse<CoreSummaryMetadata> result = this.ExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                loggerImplementationCachedGetCachedSummary.EndMark(markGuidCachedGetCachedSummary);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous ETag-aware form of GetCachedSummary. Like every StartCached method, it has
        /// no in-memory branch.
        /// </summary>
        public Task<CachedResponse<CoreSummaryMetadata>> StartCachedGetCachedSummary(string knownETag)
        {
            UriTemplate uriTemplate = new UriTemplate(@"cachedsummary");
            NameValueCollection nameValueCollection = new NameValueCollection();
            List<object> arguments = new List<object>();
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.GetCachedSummary()");
                {
                    // The mark opened above is closed only by the continuation on this task.
                    Task<CachedResponse<CoreSummaryMetadata>> result = this.StartExecuteServiceCall<CoreSummaryMetadata>(uriTemplate.BindByName(this.Uri, nameValueCollection), "GET", knownETag);
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
        
        /// <summary>
        /// The one write operation: it sends finished and returns nothing. On either path, success
        /// shows only as a normal return, and failures surface as exceptions from the dispatch
        /// call.
        /// </summary>
        public void SetStartupGuideFinished(string finished)
        {
            // {finished} is a named placeholder filled by BindByName from the collection below;
            // the key added there must match the name in braces for the segment to be filled.
            UriTemplate uriTemplate = new UriTemplate(@"setStartupGuideFinished/{finished}");
            NameValueCollection nameValueCollection = new NameValueCollection();
            // The value goes through ParameterEncoder.Encode before binding, so the HTTP path
            // carries the encoded form, while the in-memory path gets the original string.
            nameValueCollection.Add("finished", ParameterEncoder.Encode(finished));
            List<object> arguments = new List<object>();
            // The raw, unencoded value is the single entry in the argument list handed to the
            // in-memory dispatch.
            arguments.Add(finished);
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLoggerImplementation loggerImplementationSetStartupGuideFinished = WebPerformanceLogger.Current as WebPerformanceLoggerImplementation;
                var SetStartupGuideFinishedMarkGuid = loggerImplementationSetStartupGuideFinished != null ? Guid.NewGuid().ToString() : string.Empty;
                WebPerformanceLogger.Current.StartMark(SetStartupGuideFinishedMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.SetStartupGuideFinished()");
                // Uses the non-generic overload since no result is expected. The return after
                // EndMark keeps the HTTP request below from also being sent.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "SetStartupGuideFinished", arguments);
                WebPerformanceLogger.Current.EndMark(SetStartupGuideFinishedMarkGuid);
                return;
            }
            WebPerformanceLogger clientBaseLoggerImplementation = WebPerformanceLogger.Current;
            var clientBaseMarkGuid = clientBaseLoggerImplementation is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            clientBaseLoggerImplementation.StartMark(clientBaseMarkGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.SetStartupGuideFinished()");
            // Sent as a POST with the value in the path; no request body is passed from here.
            // EndMark follows only if the call returns normally.
            this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
            clientBaseLoggerImplementation.EndMark(clientBaseMarkGuid);
        }
        
        /// <summary>
        /// Task form of SetStartupGuideFinished. The returned non-generic Task completes, faults or
        /// is cancelled along with the underlying call.
        /// </summary>
        public Task StartSetStartupGuideFinished(string finished)
        {
            UriTemplate uriTemplate = new UriTemplate(@"setStartupGuideFinished/{finished}");
            NameValueCollection nameValueCollection = new NameValueCollection();
            nameValueCollection.Add("finished", ParameterEncoder.Encode(finished));
            List<object> arguments = new List<object>();
            arguments.Add(finished);
            if ((this.DoInMemoryCalls == true))
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.SetStartupGuideFinished()");
                {
                    // The in-memory dispatch receives the same single raw argument as the blocking
                    // form.
                    Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Metadata.ICoreMetadataManagement", "SetStartupGuideFinished", arguments);
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var markGuid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markGuid, "WCF", "Replay.Core.Contracts.Metadata.ICoreMetadataManagement.SetStartupGuideFinished()");
                {
                    // The HTTP branch posts to the bound path holding the encoded value, matching
                    // the blocking call.
                    Task result = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, nameValueCollection), "POST");
                    // The continuation closes the mark whether the POST succeeds, faults or is
                    // cancelled. The caller awaits the original task and sees its exception, not
                    // the continuation's.
                    result.ContinueWith(t => { performanceLogger.EndMark(markGuid); });
                    return result;
                }
            }
        }
    }
}

/*
 * Exposes the export queue and deploy queue service operations as typed methods. Each method
 * either dispatches the call in-process by contract and operation name, or sends an HTTP request
 * to a path bound under the export/queue/ address fixed at construction. Operations come as a
 * blocking method and a Start method returning a Task, and reads also get Cached and StartCached
 * methods that pass a known ETag to the base call. The DoInMemoryCalls flag chosen at construction
 * picks the route for the non-cached methods, while the cached ones have no in-memory branch and
 * always use HTTP. Every service operation is timed by opening a mark on the current
 * WebPerformanceLogger before the call and closing it with the same tag afterwards, and the
 * requests themselves are made by the ClientBase methods it calls.
 */
using Replay.Core.Contracts.Export;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// The class declares no fields of its own. The base address and both flags are set once in the
    /// constructor and are not reassigned anywhere in this class, so one instance keeps the same
    /// endpoint and the same routing choice for its whole life.
    /// </summary>
    public class ExportQueueManagementCoreClient : ClientBase, IExportQueueManagementCoreClient
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create instances. The service address
        /// comes from resolving the relative path export/queue/ against uri with the usual Uri
        /// rules. A base path ending in a slash, such as api/, becomes api/export/queue/. A base
        /// path without one, such as api, has its last segment replaced and becomes just
        /// export/queue/. Callers therefore need to pass a base address whose trailing slash
        /// matches the layout they expect.
        /// </summary>
        internal ExportQueueManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "export/queue/"))
        {
            // Each non-cached operation reads DoInMemoryCalls first to choose between the
            // in-process route and the HTTP route. The cached operations never read it.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Only stored here; no method in this class reads IncludeTimestampIntoRequest.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Re-establishes the base connection against the address the constructor derived, so
        /// callers never need to rebuild or know the export/queue/ suffix.
        /// </summary>
        public void ResetConnection()
        {
            // base.Uri already carries the export/queue/ suffix, so the connection is reset to
            // this service's address rather than the raw address handed to the constructor.
            base.ResetConnection(base.Uri);
        }

        
        /// <summary>
        /// Reads the whole export queue. In-memory mode gives the operation name and an empty
        /// argument list to the in-process call. Otherwise it sends a GET to entries under the
        /// service address. Either way it returns the result typed as
        /// ExportQueueEntryInfoCollection.
        /// </summary>
        public ExportQueueEntryInfoCollection GetQueueContents()
        {
            // The template is relative. BindByName appends it to base.Uri, so with a base address
            // of api/ the request goes to api/export/queue/entries.
            const string template = "entries";
            // A fresh UriTemplate is built on each call. This template has no variables, so
            // binding it needs no values.
            var uriTemplate = new System.UriTemplate(template);
            // Empty because entries contains no placeholders; binding with no names still produces
            // the plain route.
            var queryParameters = new NameValueCollection();
            // Holds the operation's arguments in the order the in-memory call receives them.
            // GetQueueContents takes none, so the list stays empty.
            var serviceCallParameters = new List<object>();
            // When the flag is set, this block returns early and no HTTP request is made for the
            // call.
            if (this.DoInMemoryCalls)
            {
                // Current is read at the start of each call, so whatever logger it returns at that
                // moment times this call.
                var performanceLogger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation logger gets a fresh GUID string per
                // call. The same tag goes to both StartMark and EndMark, so the two marks of one
                // call are paired. Every other logger receives an empty tag for both marks.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark is grouped under WCF and named after the contract operation, so the
                // in-memory and HTTP routes report under the same name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetQueueContents()");
                // The contract and operation are named by plain strings here. Renaming the
                // interface or its method would not be caught by the compiler at this call site.
                var returnValue = base.ExecuteInMemoryServiceCall<ExportQueueEntryInfoCollection>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetQueueContents", serviceCallParameters);
                // EndMark directly follows the call, so it runs only when the call returns
                // normally. An exception from the call propagates before the mark is closed.
                performanceLogger.EndMark(tag);
                return returnValue;
            }

            {
                // The HTTP route, reached only when DoInMemoryCalls is false. The timing setup is
                // repeated here because the in-memory block above has already returned.
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetQueueContents()");
                // BindByName joins base.Uri with the entries template. The verb GET is what
                // separates this read from the DELETE that CancelAllExports sends to the same
                // route.
                var returnValue = base.ExecuteServiceCall<ExportQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronous form of GetQueueContents. It starts the same in-memory or GET call and
        /// returns the base task at once. The timing mark is closed only when that task finishes.
        /// </summary>
        public Task<ExportQueueEntryInfoCollection> StartGetQueueContents()
        {
            const string template = "entries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetQueueContents()");
                // Starts the in-process call and returns its task without waiting. The mark opened
                // just above stays open until the task completes.
                var returnValue = base.StartExecuteInMemoryServiceCall<ExportQueueEntryInfoCollection>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetQueueContents", serviceCallParameters);
                // ContinueWith with default options runs once the task completes in any state,
                // including faulted or cancelled. The mark is therefore closed even when the call
                // fails.
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                // The original task is returned, not the continuation. A caller awaiting it can
                // resume before EndMark has run.
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetQueueContents()");
                // The same GET as the blocking method, issued through StartExecuteServiceCall so
                // the caller receives a task instead of waiting.
                var returnValue = base.StartExecuteServiceCall<ExportQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                // The lambda captures this call's logger instance and tag. EndMark therefore
                // reaches the logger that opened the mark, whatever Current returns by then.
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Conditional read of the export queue. It sends a GET to entries together with the ETag
        /// the caller last received, and returns the CachedResponse produced by the base call.
        /// There is no DoInMemoryCalls check, so this method uses HTTP even on an in-memory client.
        /// </summary>
        public CachedResponse<ExportQueueEntryInfoCollection> CachedGetQueueContents(string knownETag)
        {
            const string template = "entries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetQueueContents()");
                // knownETag is passed through unchanged. The mark reuses the GetQueueContents
                // name, so cached and plain reads are reported under one entry.
                var returnValue = base.ExecuteServiceCall<ExportQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task-returning form of CachedGetQueueContents. Like it, this method has no in-memory
        /// branch.
        /// </summary>
        public Task<CachedResponse<ExportQueueEntryInfoCollection>> StartCachedGetQueueContents(string knownETag)
        {
            const string template = "entries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetQueueContents()");
                // The bound entries address and the caller's ETag go to StartExecuteServiceCall
                // together. The mark is closed by the continuation on the next line.
                var returnValue = base.StartExecuteServiceCall<ExportQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Cancels every export in the queue, either by invoking CancelAllExports in-process or by
        /// sending DELETE to entries. Nothing is returned.
        /// </summary>
        public void CancelAllExports()
        {
            // This is the same route GetQueueContents reads from. Only the HTTP verb distinguishes
            // clearing the queue from listing it.
            const string template = "entries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelAllExports()");
                // Non-generic overload, used because the operation yields no result.
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "CancelAllExports", serviceCallParameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelAllExports()");
                // DELETE with no body and no identifier in the route, because the whole queue is
                // the target.
                base.ExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), "DELETE");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous form of CancelAllExports. It returns the untyped base task, and the mark
        /// closes when that task completes.
        /// </summary>
        public Task StartCancelAllExports()
        {
            const string template = "entries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelAllExports()");
                // The non-generic StartExecuteInMemoryServiceCall yields a plain Task, which
                // matches the void operation.
                var returnValue = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "CancelAllExports", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelAllExports()");
                // The same DELETE on entries as the blocking method, started without waiting.
                var returnValue = base.StartExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), "DELETE");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Fetches the info for one export. The id travels two ways: encoded into the URL path for
        /// HTTP, and as given in the argument list for the in-memory call.
        /// </summary>
        public ExportQueueEntryInfo GetEntryInfo(string exportId)
        {
            // {exportid} is a path variable. BindByName replaces it with the value stored under
            // that name, so an id of 42 gives entries/42 under the service address.
            const string template = "entries/{exportid}";
            var uriTemplate = new System.UriTemplate(template);
            // The value passes through ParameterEncoder.Encode before binding, so the path
            // receives the encoded form, not the raw id. The key matches the template variable
            // name.
            var queryParameters = new NameValueCollection
			                          {
			                              { "exportid", ParameterEncoder.Encode(exportId) },
			                          };
            // The raw exportId, which is the single argument the in-memory GetEntryInfo call
            // receives.
            var serviceCallParameters = new List<object>
                                            {
                                                exportId,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetEntryInfo()");
                // Typed in-memory call returning ExportQueueEntryInfo, with exportId as its only
                // argument.
                var returnValue = base.ExecuteInMemoryServiceCall<ExportQueueEntryInfo>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetEntryInfo", serviceCallParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetEntryInfo()");
                // GET on entries/{exportid}, with the encoded id already bound into the path.
                var returnValue = base.ExecuteServiceCall<ExportQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronous form of GetEntryInfo. Both routes return the base task immediately and
        /// close the mark when it completes.
        /// </summary>
        public Task<ExportQueueEntryInfo> StartGetEntryInfo(string exportId)
        {
            const string template = "entries/{exportid}";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection
			                          {
			                              { "exportid", ParameterEncoder.Encode(exportId) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                exportId,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetEntryInfo()");
                // Starts the in-process call with the raw id and does not wait for it.
                var returnValue = base.StartExecuteInMemoryServiceCall<ExportQueueEntryInfo>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetEntryInfo", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetEntryInfo()");
                // Starts the GET without waiting. The entry info becomes available only through
                // the returned task.
                var returnValue = base.StartExecuteServiceCall<ExportQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Conditional fetch of one export's info, using its id and the last known ETag. This
        /// method always goes over HTTP.
        /// </summary>
        public CachedResponse<ExportQueueEntryInfo> CachedGetEntryInfo(string exportId, string knownETag)
        {
            const string template = "entries/{exportid}";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection
			                          {
			                              { "exportid", ParameterEncoder.Encode(exportId) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                exportId,
                                            };
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetEntryInfo()");
                // The encoded id goes into the path and knownETag goes to the base call. The mark
                // name matches the uncached GetEntryInfo.
                var returnValue = base.ExecuteServiceCall<ExportQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task form of CachedGetEntryInfo. Like the blocking version, it has no in-memory branch.
        /// </summary>
        public Task<CachedResponse<ExportQueueEntryInfo>> StartCachedGetEntryInfo(string exportId, string knownETag)
        {
            const string template = "entries/{exportid}";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection
			                          {
			                              { "exportid", ParameterEncoder.Encode(exportId) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                exportId,
                                            };
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetEntryInfo()");
                // Starts the conditional GET. The CachedResponse arrives only through the returned
                // task.
                var returnValue = base.StartExecuteServiceCall<ExportQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Cancels the exports described by request. It either POSTs request as the body or invokes
        /// CancelExports in-process with it.
        /// </summary>
        public void CancelExports(CancelExportsRequest request)
        {
            // A literal sub-route with no variables. The request object, not the URL, carries what
            // is to be cancelled.
            const string template = "entries/cancel";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>
                                            {
                                                request,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelExports()");
                // request is the only argument the in-memory call receives.
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "CancelExports", serviceCallParameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelExports()");
                // Unlike the bodiless calls, this overload takes the request object before the
                // verb and sends it as the POST body. The URL itself carries no parameters.
                base.ExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), request, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous form of CancelExports. The mark closes when the returned task completes.
        /// </summary>
        public Task StartCancelExports(CancelExportsRequest request)
        {
            const string template = "entries/cancel";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>
                                            {
                                                request,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelExports()");
                // Starts the in-process CancelExports with request as its only argument.
                var returnValue = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "CancelExports", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.CancelExports()");
                // Starts a POST with request as the body. The returned task completes
                // independently of the continuation that closes the mark.
                var returnValue = base.StartExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), request, "POST");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Reads the export queue service configuration. It either GETs config or invokes
        /// GetConfiguration in-process with no arguments.
        /// </summary>
        public ExportQueueServiceConfiguration GetConfiguration()
        {
            // The same config route is used by SetConfiguration. GET here versus POST there
            // decides whether the configuration is read or sent.
            const string template = "config";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetConfiguration()");
                // Takes no arguments. The in-memory result is typed as
                // ExportQueueServiceConfiguration.
                var returnValue = base.ExecuteInMemoryServiceCall<ExportQueueServiceConfiguration>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetConfiguration", serviceCallParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetConfiguration()");
                // GET on config under the service address.
                var returnValue = base.ExecuteServiceCall<ExportQueueServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronous form of GetConfiguration, returning the base task with the mark closed on
        /// completion.
        /// </summary>
        public Task<ExportQueueServiceConfiguration> StartGetConfiguration()
        {
            const string template = "config";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetConfiguration()");
                // Starts the in-process read without waiting for it.
                var returnValue = base.StartExecuteInMemoryServiceCall<ExportQueueServiceConfiguration>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetConfiguration", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetConfiguration()");
                // Starts the GET on config without waiting for it.
                var returnValue = base.StartExecuteServiceCall<ExportQueueServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Conditional read of the configuration using the last known ETag. It always goes over
        /// HTTP, even on an in-memory client.
        /// </summary>
        public CachedResponse<ExportQueueServiceConfiguration> CachedGetConfiguration(string knownETag)
        {
            const string template = "config";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetConfiguration()");
                // knownETag is passed to the base call unchanged. The mark is named
                // GetConfiguration, so cached and plain reads are reported together.
                var returnValue = base.ExecuteServiceCall<ExportQueueServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task form of CachedGetConfiguration. It has no in-memory branch.
        /// </summary>
        public Task<CachedResponse<ExportQueueServiceConfiguration>> StartCachedGetConfiguration(string knownETag)
        {
            const string template = "config";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetConfiguration()");
                // Starts the conditional GET. The result is delivered through the returned task.
                var returnValue = base.StartExecuteServiceCall<ExportQueueServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Sends a configuration to the service. It either POSTs config as the body or invokes
        /// SetConfiguration in-process with config as its single argument.
        /// </summary>
        public void SetConfiguration(ExportQueueServiceConfiguration config)
        {
            const string template = "config";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>
                                            {
                                                config,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetConfiguration()");
                // config is the only entry in the argument list for the in-memory call.
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "SetConfiguration", serviceCallParameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetConfiguration()");
                // POST to config with config as the body. This is the same route GetConfiguration
                // reads with GET.
                base.ExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), config, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous form of SetConfiguration. The mark closes when the task completes in any
        /// state.
        /// </summary>
        public Task StartSetConfiguration(ExportQueueServiceConfiguration config)
        {
            const string template = "config";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>
                                            {
                                                config,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetConfiguration()");
                // Starts the in-process SetConfiguration and returns its untyped task.
                var returnValue = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "SetConfiguration", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetConfiguration()");
                // Starts the POST carrying config as the body, without waiting for it.
                var returnValue = base.StartExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), config, "POST");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Fetches the info for one deploy entry. It uses the deployentries route, which is
        /// separate from the export entries route, and returns DeployQueueEntryInfo.
        /// </summary>
        public DeployQueueEntryInfo GetDeployEntryInfo(string deployId)
        {
            // This variable is spelled deployId in mixed case. The key in the collection below
            // uses the same spelling, so an id of 7 binds to deployentries/7.
            const string template = "deployentries/{deployId}";
            var uriTemplate = new System.UriTemplate(template);
            // The encoded deployId fills the path variable. The raw value is kept for the
            // in-memory call below.
            var queryParameters = new NameValueCollection
			                          {
			                              { "deployId", ParameterEncoder.Encode(deployId) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                deployId,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployEntryInfo()");
                // In-memory call with the raw deployId as its only argument.
                var returnValue = base.ExecuteInMemoryServiceCall<DeployQueueEntryInfo>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetDeployEntryInfo", serviceCallParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployEntryInfo()");
                // GET on deployentries/{deployId}, with the encoded id already bound into the
                // path.
                var returnValue = base.ExecuteServiceCall<DeployQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronous form of GetDeployEntryInfo. Both routes return the base task at once.
        /// </summary>
        public Task<DeployQueueEntryInfo> StartGetDeployEntryInfo(string deployId)
        {
            const string template = "deployentries/{deployId}";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection
			                          {
			                              { "deployId", ParameterEncoder.Encode(deployId) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                deployId,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployEntryInfo()");
                // Starts the in-process call with the raw id.
                var returnValue = base.StartExecuteInMemoryServiceCall<DeployQueueEntryInfo>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetDeployEntryInfo", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployEntryInfo()");
                // Starts the GET, and the continuation closes the mark when it completes.
                var returnValue = base.StartExecuteServiceCall<DeployQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Conditional fetch of one deploy entry using its id and the last known ETag. It always
        /// goes over HTTP.
        /// </summary>
        public CachedResponse<DeployQueueEntryInfo> CachedGetDeployEntryInfo(string deployId, string knownETag)
        {
            const string template = "deployentries/{deployId}";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection
			                          {
			                              { "deployId", ParameterEncoder.Encode(deployId) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                deployId,
                                            };
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployEntryInfo()");
                // The encoded id goes into the path and the ETag to the base call. The mark name
                // matches the uncached GetDeployEntryInfo.
                var returnValue = base.ExecuteServiceCall<DeployQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task form of CachedGetDeployEntryInfo, with no in-memory branch.
        /// </summary>
        public Task<CachedResponse<DeployQueueEntryInfo>> StartCachedGetDeployEntryInfo(string deployId, string knownETag)
        {
            const string template = "deployentries/{deployId}";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection
			                          {
			                              { "deployId", ParameterEncoder.Encode(deployId) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                deployId,
                                            };
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployEntryInfo()");
                // Starts the conditional GET. The CachedResponse arrives through the returned
                // task.
                var returnValue = base.StartExecuteServiceCall<DeployQueueEntryInfo>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Reads the whole deploy queue. It either GETs deployentries or invokes
        /// GetDeployQueueContents in-process with no arguments.
        /// </summary>
        public DeployQueueEntryInfoCollection GetDeployQueueContents()
        {
            // A sibling of the entries route under the same service address. It holds deploy
            // entries rather than export entries.
            const string template = "deployentries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployQueueContents()");
                // In-memory read typed as DeployQueueEntryInfoCollection.
                var returnValue = base.ExecuteInMemoryServiceCall<DeployQueueEntryInfoCollection>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetDeployQueueContents", serviceCallParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployQueueContents()");
                // GET on deployentries with no variables bound.
                var returnValue = base.ExecuteServiceCall<DeployQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronous form of GetDeployQueueContents.
        /// </summary>
        public Task<DeployQueueEntryInfoCollection> StartGetDeployQueueContents()
        {
            const string template = "deployentries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployQueueContents()");
                // Starts the in-process read without waiting.
                var returnValue = base.StartExecuteInMemoryServiceCall<DeployQueueEntryInfoCollection>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetDeployQueueContents", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployQueueContents()");
                // Starts the GET on deployentries without waiting.
                var returnValue = base.StartExecuteServiceCall<DeployQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Conditional read of the deploy queue using the last known ETag. It uses HTTP regardless
        /// of DoInMemoryCalls.
        /// </summary>
        public CachedResponse<DeployQueueEntryInfoCollection> CachedGetDeployQueueContents(string knownETag)
        {
            const string template = "deployentries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployQueueContents()");
                // knownETag travels to the base call. The mark shares the GetDeployQueueContents
                // name with the plain read.
                var returnValue = base.ExecuteServiceCall<DeployQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task form of CachedGetDeployQueueContents, with no in-memory branch.
        /// </summary>
        public Task<CachedResponse<DeployQueueEntryInfoCollection>> StartCachedGetDeployQueueContents(string knownETag)
        {
            const string template = "deployentries";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetDeployQueueContents()");
                // Starts the conditional GET and returns the base task.
                var returnValue = base.StartExecuteServiceCall<DeployQueueEntryInfoCollection>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Reads the export retry timeout as an unsigned number of minutes. It either GETs
        /// config/retryminutes or invokes GetExportRetryTimeoutMinutes in-process.
        /// </summary>
        public uint GetExportRetryTimeoutMinutes()
        {
            // Nested under config, but a distinct route, so this read returns only the number and
            // not the whole configuration object.
            const string template = "config/retryminutes";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetExportRetryTimeoutMinutes()");
                // The generic argument uint fixes the result type. No conversion happens here, so
                // the value is exactly what the base call produces.
                var returnValue = base.ExecuteInMemoryServiceCall<uint>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetExportRetryTimeoutMinutes", serviceCallParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetExportRetryTimeoutMinutes()");
                // GET on config/retryminutes, returned as uint.
                var returnValue = base.ExecuteServiceCall<uint>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronous form of GetExportRetryTimeoutMinutes, returning Task of uint.
        /// </summary>
        public Task<uint> StartGetExportRetryTimeoutMinutes()
        {
            const string template = "config/retryminutes";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetExportRetryTimeoutMinutes()");
                // Starts the in-process read of the timeout.
                var returnValue = base.StartExecuteInMemoryServiceCall<uint>("Replay.Core.Contracts.Export.IExportQueueManagement", "GetExportRetryTimeoutMinutes", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetExportRetryTimeoutMinutes()");
                // Starts the GET without waiting. The mark closes when the task completes.
                var returnValue = base.StartExecuteServiceCall<uint>(uriTemplate.BindByName(base.Uri, queryParameters), "GET");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Conditional read of the timeout using the last known ETag. It always goes over HTTP.
        /// </summary>
        public CachedResponse<uint> CachedGetExportRetryTimeoutMinutes(string knownETag)
        {
            const string template = "config/retryminutes";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetExportRetryTimeoutMinutes()");
                // The ETag goes to the base call unchanged. The result is wrapped as a
                // CachedResponse of uint.
                var returnValue = base.ExecuteServiceCall<uint>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
        }

        /// <summary>
        /// Task form of CachedGetExportRetryTimeoutMinutes, with no in-memory branch.
        /// </summary>
        public Task<CachedResponse<uint>> StartCachedGetExportRetryTimeoutMinutes(string knownETag)
        {
            const string template = "config/retryminutes";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection();
            var serviceCallParameters = new List<object>();
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.GetExportRetryTimeoutMinutes()");
                // Starts the conditional GET and returns the base task.
                var returnValue = base.StartExecuteServiceCall<uint>(uriTemplate.BindByName(base.Uri, queryParameters), "GET", knownETag);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }


        /// <summary>
        /// Sets the retry timeout. minutes is a string that goes into the URL path. No numeric
        /// parsing or range check is done in this method, so the text is passed on exactly as
        /// given.
        /// </summary>
        public void SetExportRetryTimeoutMinutes(string minutes)
        {
            // The value becomes a path segment. For example, "30" binds to config/retryminutes/30,
            // whereas the getter reads from config/retryminutes with nothing appended.
            const string template = "config/retryminutes/{minutes}";
            var uriTemplate = new System.UriTemplate(template);
            // The minutes text is encoded before binding. The unencoded string is kept for the
            // in-memory call.
            var queryParameters = new NameValueCollection
			                          {
			                              { "minutes", ParameterEncoder.Encode(minutes) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                minutes,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetExportRetryTimeoutMinutes()");
                // In-memory SetExportRetryTimeoutMinutes receives the raw minutes string as its
                // only argument.
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "SetExportRetryTimeoutMinutes", serviceCallParameters);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetExportRetryTimeoutMinutes()");
                // A POST with no body, since the value already sits in the path. This overload
                // takes only the URL and the verb.
                base.ExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous form of SetExportRetryTimeoutMinutes. The mark closes when the returned
        /// task completes.
        /// </summary>
        public Task StartSetExportRetryTimeoutMinutes(string minutes)
        {
            const string template = "config/retryminutes/{minutes}";
            var uriTemplate = new System.UriTemplate(template);
            var queryParameters = new NameValueCollection
			                          {
			                              { "minutes", ParameterEncoder.Encode(minutes) },
			                          };
            var serviceCallParameters = new List<object>
                                            {
                                                minutes,
                                            };
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetExportRetryTimeoutMinutes()");
                // Starts the in-process setter with the raw string and returns its untyped task.
                var returnValue = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportQueueManagement", "SetExportRetryTimeoutMinutes", serviceCallParameters);
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportQueueManagement.SetExportRetryTimeoutMinutes()");
                // Starts the bodiless POST to config/retryminutes/{minutes} without waiting for
                // it.
                var returnValue = base.StartExecuteServiceCall(uriTemplate.BindByName(base.Uri, queryParameters), "POST");
                returnValue.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return returnValue;
            }
        }
    }
}

/*
 * Fetches a ProtectedItemsRoot from the "allItems" path of the protected-items endpoint, as a
 * blocking call, a task-returning call and ETag-aware cached versions of both. Every method opens
 * a WebPerformanceLogger mark under one shared contract-method label before dispatching. It closes
 * the mark inline for blocking calls and through a task continuation for the Start methods. The
 * DoInMemoryCalls flag set at construction chooses between in-memory dispatch by interface and
 * operation name and an HTTP GET on the bound URI. The cached variants never read that flag and
 * always use HTTP.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using Microsoft.Http.Headers;

using Replay.Core.Contracts.ProtectedItems;
using Replay.Profiling;

using WCFClientBase;

namespace Replay.Core.Client
    {
    public class ProtectedItemsManagementCoreClient : ClientBase, IProtectedItemsManagementCoreClient
        {
        
        /// <summary>
        /// The base URI is built with standard relative resolution, so the given uri's trailing
        /// slash matters: a base ending in "core/" becomes "core/protectedItems/", while one ending
        /// in "core" has that last segment replaced by "protectedItems/".
        /// </summary>
        internal ProtectedItemsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "protectedItems/"))
            {
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
            }

        
        /// <summary>
        /// Delegates to the base class's ResetConnection overload, passing this client's endpoint
        /// Uri.
        /// </summary>
        public void ResetConnection()
            {
            ResetConnection(this.Uri);
            }
        

        public ProtectedItemsRoot GetProtectedItems(
            )
            {        
            // The template has no variables, so the empty uriParameters binds it unchanged. The
            // arguments list stays empty because GetProtectedItems is called with no parameters
            // here.
            UriTemplate uriTemplate = new UriTemplate("allItems");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            if (this.DoInMemoryCalls == true)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID is created only when the current logger is the concrete
                // WebPerformanceLoggerImplementation, giving StartMark and EndMark a shared id.
                // Any other logger receives String.Empty and no GUID is generated.
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement.GetProtectedItems()");

                // The interface and operation are named by string literals, so renaming either on
                // the contract side means updating these strings as well.
                ProtectedItemsRoot result = ExecuteInMemoryServiceCall<ProtectedItemsRoot>(
                    "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement",
                    "GetProtectedItems",
                    arguments);
                webPerformanceLogger.EndMark(logId);

                return result;
                }
            else
                {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement.GetProtectedItems()");

                // The HTTP branch binds "allItems" onto base.Uri and issues a GET, with
                // ProtectedItemsRoot as the result type.
                ProtectedItemsRoot result = ExecuteServiceCall<ProtectedItemsRoot>(uriTemplate.BindByName(base.Uri, uriParameters), "GET");
                webPerformanceLogger.EndMark(logId);

                return result;
                }
            }

        
        /// <summary>
        /// Uses the same routing and mark label as GetProtectedItems, but returns the call's task
        /// without waiting for it.
        /// </summary>
        public Task<ProtectedItemsRoot> StartGetProtectedItems(
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("allItems");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            if (this.DoInMemoryCalls == true)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement.GetProtectedItems()");

                Task<ProtectedItemsRoot> task = StartExecuteInMemoryServiceCall<ProtectedItemsRoot>(
                    "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement",
                    "GetProtectedItems",
                    arguments);
                // The logger is read from Current on the calling thread and captured, so EndMark
                // reaches that same instance wherever the continuation runs. With default options
                // the continuation runs whether the task succeeds, faults or is canceled.
                task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

                // The original task is returned, not the continuation, so callers see the service
                // call's own result or exception and do not wait on EndMark.
                return task;
                }
            else 
                {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement.GetProtectedItems()");

                Task<ProtectedItemsRoot> task = StartExecuteServiceCall<ProtectedItemsRoot>(uriTemplate.BindByName(base.Uri, uriParameters), "GET");
                task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

                return task;
                }
            }
                    
        
        /// <summary>
        /// Has no in-memory branch: whatever DoInMemoryCalls holds, the request goes over HTTP. The
        /// caller's knownETag is passed to the ExecuteServiceCall overload that returns a
        /// CachedResponse wrapper instead of a bare ProtectedItemsRoot.
        /// </summary>
        public CachedResponse<ProtectedItemsRoot> CachedGetProtectedItems(
            string knownETag
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("allItems");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement.GetProtectedItems()");

            CachedResponse<ProtectedItemsRoot> response = ExecuteServiceCall<ProtectedItemsRoot>(uriTemplate.BindByName(base.Uri, uriParameters), "GET", knownETag);
            webPerformanceLogger.EndMark(logId);

            return response;
            }

        
        /// <summary>
        /// Task form of CachedGetProtectedItems. Like that method it always uses HTTP, and it ends
        /// its mark through the same captured-logger continuation as StartGetProtectedItems.
        /// </summary>
        public Task<CachedResponse<ProtectedItemsRoot>> StartCachedGetProtectedItems(
            string knownETag
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("allItems");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.ProtectedItems.IProtectedItemsManagement.GetProtectedItems()");

            Task<CachedResponse<ProtectedItemsRoot>> task = StartExecuteServiceCall<ProtectedItemsRoot>(uriTemplate.BindByName(base.Uri, uriParameters), "GET", knownETag);
            task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

            return task;
            }
        }}

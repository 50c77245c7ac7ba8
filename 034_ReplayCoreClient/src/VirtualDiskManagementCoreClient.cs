namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Threading.Tasks;
    using Microsoft.Http;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Profiling;
    using WCFClientBase;
    
    
    /// <summary>
    /// Provides methods to call remote virtual disk services over HTTP
    /// </summary>
    public class VirtualDiskManagementCoreClient : ClientBase, IVirtualDiskManagementCoreClient, Replay.Agent.Client.IVirtualDiskManagementAgentClient {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualDiskManagementCoreClient" /> class
        /// </summary>
        /// <param name="clientProxy">The client proxy to use for authentication</param>
        /// <param name="uri">The URI the client should use for requests</param>
        /// <param name="doInMemoryCalls">If set to true do not use HTTP but make regular service method calls</param>
        /// <param name="includeTimestampIntoRequest">If set to true include a timestamp into every request</param>
        internal VirtualDiskManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) 
                    : base(clientProxy, new Uri(uri, "vhd/")) {
            this.DoInMemoryCalls = doInMemoryCalls;
            // Only the synchronous and Start* methods read DoInMemoryCalls. The Cached* methods
            // and the Read, Write and WriteStream methods always go over HTTP, whatever this flag
            // says.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        #region IVirtualDiskManagementCoreClient Members
        
        /// <summary>
        /// Resets the connection for reconnecting after logoff.
        /// </summary>
        public void ResetConnection() {
            // this.Uri already ends in "vhd/", so the reset reuses the resolved address and does
            // not append the segment a second time.
            base.ResetConnection(this.Uri);
        }
        
        /// <summary>
        /// Create a virtual disk
        /// </summary>
        /// <param name="path">Path to .vhd</param>
        /// <param name="bytesCapacity">Byte Capacity.</param>
        /// <param name="bytesPerSector">Bytes per sector.</param>
        /// <param name="containsBootSystemVolume">Does the VHD contain the boot or system volume.</param>
        /// <param name="preallocate">Whether VHD blocks should be preallocated on disk.</param>
        /// <returns>The id of the handler</returns>
        public global::System.Guid Create(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate) {
            // Numeric and boolean arguments arrive as strings because they are bound straight into
            // the query text. The service parses them, so a value it cannot parse fails there, not
            // here.
            UriTemplate uriTemplate = new UriTemplate("createVhd?path={path}&bytesCapacity={bytesCapacity}&bytesPerSector={bytesPerSector}&containsBootSystemVolume={containsBootSystemVolume}&preallocate={preallocate}");
            // BindByName needs a value for every variable in the template. Each name added below
            // must match a placeholder exactly, or binding fails before any request is sent.
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("path", ParameterEncoder.Encode(path));
            parameters.Add("bytesCapacity", ParameterEncoder.Encode(bytesCapacity));
            parameters.Add("bytesPerSector", ParameterEncoder.Encode(bytesPerSector));
            parameters.Add("containsBootSystemVolume", ParameterEncoder.Encode(containsBootSystemVolume));
            parameters.Add("preallocate", ParameterEncoder.Encode(preallocate));
            // The in-memory path passes these raw, unencoded values by position, so their order
            // must match the parameter order of IVirtualDiskManagement.Create. The encoded
            // collection above is only used for the HTTP URI.
            List<object> parameterValues = new List<object>();
            parameterValues.Add(path);
            parameterValues.Add(bytesCapacity);
            parameterValues.Add(bytesPerSector);
            parameterValues.Add(containsBootSystemVolume);
            parameterValues.Add(preallocate);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                // A fresh Guid is generated only when the current logger is the real
                // implementation. Otherwise the empty string serves as the tag, and no Guid is
                // created for a logger that records nothing.
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                // The operation name is the contract's method name, not this client method's name,
                // so timings from the in-memory and HTTP paths are logged under the same key.
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Create()");
                global::System.Guid result = this.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Create", parameterValues);
                
                // EndMark is reached only when the call returns normally, because there is no
                // try/finally around the call.
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Create()");
                // Create uses PUT, and the verb must match the one the service binds this route
                // to, or the request is not dispatched to Create.
                global::System.Guid result = base.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a Create request.
        /// </summary>
        /// <param name="path">Path to .vhd</param>
        /// <param name="bytesCapacity">Byte Capacity.</param>
        /// <param name="bytesPerSector">Bytes per sector.</param>
        /// <param name="containsBootSystemVolume">Does the VHD contain the boot or system volume.</param>
        /// <param name="preallocate">Whether VHD blocks should be preallocated on disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<global::System.Guid> StartCreate(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate) {
            // This builds the same request as Create. Only the way the result is delivered
            // differs.
            UriTemplate uriTemplate = new UriTemplate("createVhd?path={path}&bytesCapacity={bytesCapacity}&bytesPerSector={bytesPerSector}&containsBootSystemVolume={containsBootSystemVolume}&preallocate={preallocate}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("path", ParameterEncoder.Encode(path));
            parameters.Add("bytesCapacity", ParameterEncoder.Encode(bytesCapacity));
            parameters.Add("bytesPerSector", ParameterEncoder.Encode(bytesPerSector));
            parameters.Add("containsBootSystemVolume", ParameterEncoder.Encode(containsBootSystemVolume));
            parameters.Add("preallocate", ParameterEncoder.Encode(preallocate));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(path);
            parameterValues.Add(bytesCapacity);
            parameterValues.Add(bytesPerSector);
            parameterValues.Add(containsBootSystemVolume);
            parameterValues.Add(preallocate);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // The tag is captured by the continuation below, so the start and end marks share
                // one value even when other calls run at the same time.
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Create()");
                Task<global::System.Guid> task = StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Create", parameterValues);
                // The continuation runs when the task completes in any state, including faulted or
                // canceled, so the mark is always closed. Its own task is discarded, so its
                // completion is not observed by the caller.
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                // The original task is returned, not the continuation, so a caller waiting on it
                // may resume before EndMark has run.
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Create()");
                Task<global::System.Guid> task = StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call StartCreateVirtualDiskTask. Starts the long running task to create a virtual disk
        /// </summary>
        /// <param name="path">Path to .vhd</param>
        /// <param name="bytesCapacity">Byte Capacity.</param>
        /// <param name="bytesPerSector">Bytes per sector.</param>
        /// <param name="containsBootSystemVolume">Does the  VHD contain the boot or system volume.</param>
        /// <param name="preallocate">Whether VHD blocks should be preallocated on disk.</param>
        /// <returns>The id of the handler</returns>
        public global::System.Guid StartCreateVirtualDiskTask(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate) {
            // This route differs from Create only by the "start" prefix. The returned Guid
            // identifies a long-running task, not a disk handler; pass it to
            // GetVirtualDiskFromTask once that task has completed.
            UriTemplate uriTemplate = new UriTemplate("startCreateVhd?path={path}&bytesCapacity={bytesCapacity}&bytesPerSector={bytesPerSector}&containsBootSystemVolume={containsBootSystemVolume}&preallocate={preallocate}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("path", ParameterEncoder.Encode(path));
            parameters.Add("bytesCapacity", ParameterEncoder.Encode(bytesCapacity));
            parameters.Add("bytesPerSector", ParameterEncoder.Encode(bytesPerSector));
            parameters.Add("containsBootSystemVolume", ParameterEncoder.Encode(containsBootSystemVolume));
            parameters.Add("preallocate", ParameterEncoder.Encode(preallocate));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(path);
            parameterValues.Add(bytesCapacity);
            parameterValues.Add(bytesPerSector);
            parameterValues.Add(containsBootSystemVolume);
            parameterValues.Add(preallocate);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.StartCreateVirtualDiskTask()");
                // The service method name given here must match the contract member exactly,
                // because the in-memory call is looked up by this string.
                global::System.Guid result = this.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "StartCreateVirtualDiskTask", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.StartCreateVirtualDiskTask()");
                global::System.Guid result = base.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a StartCreateVirtualDiskTask request.
        /// </summary>
        /// <param name="path">Path to .vhd</param>
        /// <param name="bytesCapacity">Byte Capacity.</param>
        /// <param name="bytesPerSector">Bytes per sector.</param>
        /// <param name="containsBootSystemVolume">Does the  VHD contain the boot or system volume.</param>
        /// <param name="preallocate">Whether VHD blocks should be preallocated on disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<global::System.Guid> StartStartCreateVirtualDiskTask(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate) {
            // This is the asynchronous form of StartCreateVirtualDiskTask. The doubled "Start"
            // comes from prefixing the operation name with the async marker.
            UriTemplate uriTemplate = new UriTemplate("startCreateVhd?path={path}&bytesCapacity={bytesCapacity}&bytesPerSector={bytesPerSector}&containsBootSystemVolume={containsBootSystemVolume}&preallocate={preallocate}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("path", ParameterEncoder.Encode(path));
            parameters.Add("bytesCapacity", ParameterEncoder.Encode(bytesCapacity));
            parameters.Add("bytesPerSector", ParameterEncoder.Encode(bytesPerSector));
            parameters.Add("containsBootSystemVolume", ParameterEncoder.Encode(containsBootSystemVolume));
            parameters.Add("preallocate", ParameterEncoder.Encode(preallocate));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(path);
            parameterValues.Add(bytesCapacity);
            parameterValues.Add(bytesPerSector);
            parameterValues.Add(containsBootSystemVolume);
            parameterValues.Add(preallocate);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.StartCreateVirtualDiskTask()");
                Task<global::System.Guid> task = StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "StartCreateVirtualDiskTask", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.StartCreateVirtualDiskTask()");
                Task<global::System.Guid> task = StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call GetVirtualDiskFromTask. Retrieve the guid of the virtual disk from the task that has completed execution. 
        /// </summary>
        /// <param name="taskId">The id of the task that has completed execution.</param>
        /// <returns>The guid of the virtual disk.</returns>
        public global::System.Guid GetVirtualDiskFromTask(string taskId) {
            // taskId is a path segment, so its encoded form must not introduce a '/' that would
            // split it into extra segments.
            UriTemplate uriTemplate = new UriTemplate("getDiskFromTask/{taskId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("taskId", ParameterEncoder.Encode(taskId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(taskId);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.GetVirtualDiskFromTask()");
                global::System.Guid result = this.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "GetVirtualDiskFromTask", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.GetVirtualDiskFromTask()");
                global::System.Guid result = base.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a GetVirtualDiskFromTask request.
        /// </summary>
        /// <param name="taskId">The id of the task that has completed execution.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<global::System.Guid> StartGetVirtualDiskFromTask(string taskId) {
            UriTemplate uriTemplate = new UriTemplate("getDiskFromTask/{taskId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("taskId", ParameterEncoder.Encode(taskId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(taskId);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.GetVirtualDiskFromTask()");
                Task<global::System.Guid> task = StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "GetVirtualDiskFromTask", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.GetVirtualDiskFromTask()");
                Task<global::System.Guid> task = StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call GetVirtualDiskFromTask using a known ETag. Retrieve the guid of the virtual disk from the task that has completed execution. If the content is unchanged the response will have a null body
        /// </summary>
        /// <param name="taskId">The id of the task that has completed execution.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>Response containing the updated ETag and serialized object data or a null value if unchanged</returns>
        public CachedResponse<global::System.Guid> CachedGetVirtualDiskFromTask(string taskId, string knownETag) {
            // Cached variants have no in-memory branch and always use HTTP, even when
            // DoInMemoryCalls is set, because the ETag comparison needs an HTTP response.
            UriTemplate uriTemplate = new UriTemplate("getDiskFromTask/{taskId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("taskId", ParameterEncoder.Encode(taskId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(taskId);
            WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
            string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            // This is logged under the same name as the uncached GetVirtualDiskFromTask, so cached
            // and uncached timings are mixed in the log.
            webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.GetVirtualDiskFromTask()");
            // knownETag is passed to the base call, which can return a response with a null body
            // when the content is unchanged. Callers must then keep their previous value.
            CachedResponse<global::System.Guid> result = base.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            
            webLogger.EndMark(webLogMarkReference);
            return result;
        }
        
        /// <summary>
        /// Asynchronously issues a CachedGetVirtualDiskFromTask request.
        /// </summary>
        /// <param name="taskId">The id of the task that has completed execution.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<CachedResponse<global::System.Guid>> StartCachedGetVirtualDiskFromTask(string taskId, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("getDiskFromTask/{taskId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("taskId", ParameterEncoder.Encode(taskId));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(taskId);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.GetVirtualDiskFromTask()");
            // The task yields the CachedResponse wrapper, not the Guid itself. Its value is null
            // when the server reports no change.
            Task<CachedResponse<global::System.Guid>> task = StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(
                (t) => {
                    performanceLogger.EndMark(tag);
                });
            return task;
        }
        
        /// <summary>
        /// Call Open. Opens an existing vhd.
        /// </summary>
        /// <param name="path">The path to a .vhd to be opened.</param>
        /// <returns>The id of the <see cref="IVirtualDiskHandler"/> that is managing the target virtual disk.</returns>
        public global::System.Guid Open(string path) {
            // Open uses PUT like Create. The returned Guid is the handler id that every "{id}/..."
            // route below expects.
            UriTemplate uriTemplate = new UriTemplate("openVhd?path={path}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("path", ParameterEncoder.Encode(path));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(path);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Open()");
                global::System.Guid result = this.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Open", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Open()");
                global::System.Guid result = base.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a Open request.
        /// </summary>
        /// <param name="path">The path to a .vhd to be opened.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<global::System.Guid> StartOpen(string path) {
            UriTemplate uriTemplate = new UriTemplate("openVhd?path={path}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("path", ParameterEncoder.Encode(path));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(path);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Open()");
                Task<global::System.Guid> task = StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Open", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Open()");
                Task<global::System.Guid> task = StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call Close. Closes an  existing vhd.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        public void Close(string id) {
            // id is the handler Guid from Create or Open, in string form, bound as the first path
            // segment.
            UriTemplate uriTemplate = new UriTemplate("{id}/close");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Close()");
                this.ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Close", parameterValues);
                webLogger.EndMark(webLogMarkReference);
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Close()");
                // Close is sent as a GET, matching the verb the service binds to this route.
                // Changing it to a more usual verb would break dispatch.
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
            }
        }
        
        /// <summary>
        /// Asynchronously issues a Close request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartClose(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/close");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Close()");
                // The non-generic in-memory call is used because Close returns nothing.
                Task task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Close", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Close()");
                Task task = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call HasSnapshot. Indicates whether or not a disk has an associated snapshot.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>True if the disk has an associated snapshot or False otherwise.</returns>
        public bool HasSnapshot(string id) {
            // Boolean result; the HTTP path deserializes it from the response body.
            UriTemplate uriTemplate = new UriTemplate("{id}/hasSnapshot");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.HasSnapshot()");
                bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "HasSnapshot", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.HasSnapshot()");
                bool result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a HasSnapshot request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<bool> StartHasSnapshot(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/hasSnapshot");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.HasSnapshot()");
                Task<bool> task = StartExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "HasSnapshot", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.HasSnapshot()");
                Task<bool> task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call HasSnapshot using a known ETag. Indicates whether or not a disk has an associated snapshot. If the content is unchanged the response will have a null body
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>Response containing the updated ETag and serialized object data or a null value if unchanged</returns>
        public CachedResponse<bool> CachedHasSnapshot(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/hasSnapshot");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
            string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.HasSnapshot()");
            // A null body here means "unchanged since knownETag", not false. Callers must not read
            // the Value as the answer in that case.
            CachedResponse<bool> result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            
            webLogger.EndMark(webLogMarkReference);
            return result;
        }
        
        /// <summary>
        /// Asynchronously issues a CachedHasSnapshot request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<CachedResponse<bool>> StartCachedHasSnapshot(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/hasSnapshot");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.HasSnapshot()");
            Task<CachedResponse<bool>> task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(
                (t) => {
                    performanceLogger.EndMark(tag);
                });
            return task;
        }
        
        /// <summary>
        /// Call SectorSize. Provides bytes per sector.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>The number of bytes per sector.</returns>
        public ulong SectorSize(string id) {
            // This returns bytes per sector as a ulong. Multiply by TotalSectorCapacity to get
            // bytes; for example, 512 × 2,097,152 sectors = 1 GiB.
            UriTemplate uriTemplate = new UriTemplate("{id}/sectorSize");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SectorSize()");
                ulong result = this.ExecuteInMemoryServiceCall<ulong>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "SectorSize", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SectorSize()");
                ulong result = base.ExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a SectorSize request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<ulong> StartSectorSize(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/sectorSize");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SectorSize()");
                Task<ulong> task = StartExecuteInMemoryServiceCall<ulong>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "SectorSize", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SectorSize()");
                Task<ulong> task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call SectorSize using a known ETag. Provides bytes per sector. If the content is unchanged the response will have a null body
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>Response containing the updated ETag and serialized object data or a null value if unchanged</returns>
        public CachedResponse<ulong> CachedSectorSize(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/sectorSize");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
            string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SectorSize()");
            CachedResponse<ulong> result = base.ExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            
            webLogger.EndMark(webLogMarkReference);
            return result;
        }
        
        /// <summary>
        /// Asynchronously issues a CachedSectorSize request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<CachedResponse<ulong>> StartCachedSectorSize(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/sectorSize");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SectorSize()");
            Task<CachedResponse<ulong>> task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(
                (t) => {
                    performanceLogger.EndMark(tag);
                });
            return task;
        }
        
        /// <summary>
        /// Call TotalSectorCapacity. Provides the total number of sectors in this disk.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>The total number of sectors.</returns>
        public ulong TotalSectorCapacity(string id) {
            // The result is a count of sectors, not bytes; see SectorSize for the multiplier.
            UriTemplate uriTemplate = new UriTemplate("{id}/totalSectorCapacity");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TotalSectorCapacity()");
                ulong result = this.ExecuteInMemoryServiceCall<ulong>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "TotalSectorCapacity", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TotalSectorCapacity()");
                ulong result = base.ExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a TotalSectorCapacity request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<ulong> StartTotalSectorCapacity(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/totalSectorCapacity");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TotalSectorCapacity()");
                Task<ulong> task = StartExecuteInMemoryServiceCall<ulong>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "TotalSectorCapacity", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TotalSectorCapacity()");
                Task<ulong> task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call TotalSectorCapacity using a known ETag. Provides the total number of sectors in this disk. If the content is unchanged the response will have a null body
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>Response containing the updated ETag and serialized object data or a null value if unchanged</returns>
        public CachedResponse<ulong> CachedTotalSectorCapacity(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/totalSectorCapacity");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
            string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TotalSectorCapacity()");
            CachedResponse<ulong> result = base.ExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            
            webLogger.EndMark(webLogMarkReference);
            return result;
        }
        
        /// <summary>
        /// Asynchronously issues a CachedTotalSectorCapacity request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<CachedResponse<ulong>> StartCachedTotalSectorCapacity(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/totalSectorCapacity");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TotalSectorCapacity()");
            Task<CachedResponse<ulong>> task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(
                (t) => {
                    performanceLogger.EndMark(tag);
                });
            return task;
        }
        
        /// <summary>
        /// Call BaseFileName. Provides the base file name (not complete path) of the disk.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>The base file name of the disk</returns>
        public string BaseFileName(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/baseFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BaseFileName()");
                string result = this.ExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "BaseFileName", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BaseFileName()");
                string result = base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a BaseFileName request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<string> StartBaseFileName(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/baseFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BaseFileName()");
                Task<string> task = StartExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "BaseFileName", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BaseFileName()");
                Task<string> task = StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call BaseFileName using a known ETag. Provides the base file name (not complete path) of the disk. If the content is unchanged the response will have a null body
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>Response containing the updated ETag and serialized object data or a null value if unchanged</returns>
        public CachedResponse<string> CachedBaseFileName(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/baseFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
            string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BaseFileName()");
            CachedResponse<string> result = base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            
            webLogger.EndMark(webLogMarkReference);
            return result;
        }
        
        /// <summary>
        /// Asynchronously issues a CachedBaseFileName request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<CachedResponse<string>> StartCachedBaseFileName(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/baseFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BaseFileName()");
            Task<CachedResponse<string>> task = StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(
                (t) => {
                    performanceLogger.EndMark(tag);
                });
            return task;
        }
        
        /// <summary>
        /// Call SnapshotFileName. Provides the base file name of the disk named after snapshot. 
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>The snapshot base file name of the disk, or an empty string if there is no snapshot.</returns>
        public string SnapshotFileName(string id) {
            // The documented result is an empty string when there is no snapshot, so callers
            // should test HasSnapshot or check for an empty string, not for null.
            UriTemplate uriTemplate = new UriTemplate("{id}/snapshotFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SnapshotFileName()");
                string result = this.ExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "SnapshotFileName", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SnapshotFileName()");
                string result = base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a SnapshotFileName request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<string> StartSnapshotFileName(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/snapshotFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SnapshotFileName()");
                Task<string> task = StartExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "SnapshotFileName", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SnapshotFileName()");
                Task<string> task = StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call SnapshotFileName using a known ETag. Provides the base file name of the disk named after snapshot.  If the content is unchanged the response will have a null body
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>Response containing the updated ETag and serialized object data or a null value if unchanged</returns>
        public CachedResponse<string> CachedSnapshotFileName(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/snapshotFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
            string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SnapshotFileName()");
            CachedResponse<string> result = base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            
            webLogger.EndMark(webLogMarkReference);
            return result;
        }
        
        /// <summary>
        /// Asynchronously issues a CachedSnapshotFileName request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<CachedResponse<string>> StartCachedSnapshotFileName(string id, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/snapshotFileName");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.SnapshotFileName()");
            Task<CachedResponse<string>> task = StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(
                (t) => {
                    performanceLogger.EndMark(tag);
                });
            return task;
        }
        
        /// <summary>
        /// Call TakeSnapshot. Takes a snapshot of the disk at the current moment.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        public void TakeSnapshot(string id) {
            // TakeSnapshot is also sent as a GET, even though it changes state, to match the
            // service's route binding.
            UriTemplate uriTemplate = new UriTemplate("{id}/takeSnapshot");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TakeSnapshot()");
                this.ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "TakeSnapshot", parameterValues);
                webLogger.EndMark(webLogMarkReference);
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TakeSnapshot()");
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
            }
        }
        
        /// <summary>
        /// Asynchronously issues a TakeSnapshot request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartTakeSnapshot(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/takeSnapshot");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TakeSnapshot()");
                Task task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "TakeSnapshot", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TakeSnapshot()");
                Task task = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call Delete. Deletes the virtual disk.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        public void Delete(string id, string target) {
            // target becomes a path segment. The documented values are "all" or "snapshot", and
            // the service decides what happens for any other value.
            UriTemplate uriTemplate = new UriTemplate("{id}/delete/{target}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Delete()");
                this.ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Delete", parameterValues);
                webLogger.EndMark(webLogMarkReference);
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Delete()");
                // Delete uses POST on this route, not DELETE.
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                webLogger.EndMark(webLogMarkReference);
            }
        }
        
        /// <summary>
        /// Asynchronously issues a Delete request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartDelete(string id, string target) {
            UriTemplate uriTemplate = new UriTemplate("{id}/delete/{target}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Delete()");
                Task task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "Delete", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.Delete()");
                Task task = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call ReadCustomMetadata. Read metadata from the volume or snapshot custom meta data sector.
        /// </summary>
        /// <param name="customMetadataDescriptor">Provides all necessary information for the virtual disk library to read and write custom metadata.</param>
        /// <returns>The first string read in the meta data sector.</returns>
        public string ReadCustomMetadata(CustomMetadataDescriptor customMetadataDescriptor) {
            // This template has no variables, so the parameters collection stays empty. The
            // descriptor travels in the POST body, not in the URI.
            UriTemplate uriTemplate = new UriTemplate("readCustomMetadata");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            parameterValues.Add(customMetadataDescriptor);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.ReadCustomMetadata()");
                string result = this.ExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "ReadCustomMetadata", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.ReadCustomMetadata()");
                // The two type arguments are the response type and the request-body type. Swapping
                // them would serialize the wrong object.
                string result = base.ExecuteServiceCall<string, CustomMetadataDescriptor>(uriTemplate.BindByName(this.Uri, parameters), customMetadataDescriptor, "POST");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a ReadCustomMetadata request.
        /// </summary>
        /// <param name="customMetadataDescriptor">Provides all necessary information for the virtual disk library to read and write custom metadata.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<string> StartReadCustomMetadata(CustomMetadataDescriptor customMetadataDescriptor) {
            UriTemplate uriTemplate = new UriTemplate("readCustomMetadata");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parameterValues = new List<object>();
            parameterValues.Add(customMetadataDescriptor);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.ReadCustomMetadata()");
                Task<string> task = StartExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "ReadCustomMetadata", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.ReadCustomMetadata()");
                Task<string> task = StartExecuteServiceCall<string, CustomMetadataDescriptor>(uriTemplate.BindByName(this.Uri, parameters), customMetadataDescriptor, "POST");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call WriteCustomMetadata. Write metadata to the volume or snapshot custom meta data sector. 
        /// </summary>
        /// <param name="value">The string to write into the metadata. The act of writing the metadata should clear all other space in the metadata block.</param>
        /// <param name="customMetadataDescriptor">Provides all necessary information for the virtual disk library to read and write custom metadata.</param>
        public void WriteCustomMetadata(string value, CustomMetadataDescriptor customMetadataDescriptor) {
            // value goes in the query string while the descriptor goes in the body. A long value
            // therefore lengthens the URI.
            UriTemplate uriTemplate = new UriTemplate("writeCustomMetadata?value={value}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("value", ParameterEncoder.Encode(value));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(value);
            // The in-memory order is value, then descriptor, which must match the contract
            // signature even though the HTTP form splits them between URI and body.
            parameterValues.Add(customMetadataDescriptor);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.WriteCustomMetadata()");
                this.ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "WriteCustomMetadata", parameterValues);
                webLogger.EndMark(webLogMarkReference);
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.WriteCustomMetadata()");
                // Only the body type is named here because the call returns no result.
                base.ExecuteServiceCall<CustomMetadataDescriptor>(uriTemplate.BindByName(this.Uri, parameters), customMetadataDescriptor, "POST");
                webLogger.EndMark(webLogMarkReference);
            }
        }
        
        /// <summary>
        /// Asynchronously issues a WriteCustomMetadata request.
        /// </summary>
        /// <param name="value">The string to write into the metadata. The act of writing the metadata should clear all other space in the metadata block.</param>
        /// <param name="customMetadataDescriptor">Provides all necessary information for the virtual disk library to read and write custom metadata.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartWriteCustomMetadata(string value, CustomMetadataDescriptor customMetadataDescriptor) {
            UriTemplate uriTemplate = new UriTemplate("writeCustomMetadata?value={value}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("value", ParameterEncoder.Encode(value));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(value);
            parameterValues.Add(customMetadataDescriptor);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.WriteCustomMetadata()");
                Task task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "WriteCustomMetadata", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.WriteCustomMetadata()");
                Task task = StartExecuteServiceCall<CustomMetadataDescriptor>(uriTemplate.BindByName(this.Uri, parameters), customMetadataDescriptor, "POST");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call Read. Sends a stream down to a client system that is obtained by reading the specified number of sectors starting at the specified sector offset from the specified stream target.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all, snapshot or fallback.</param>
        /// <param name="sectorOffset">The partition specific sector offset.</param>
        /// <param name="sectorLength">The partition specific sector length.</param>
        /// <returns>A stream targeted at the client.</returns>
        public Stream Read(string id, string target, string sectorOffset, string sectorLength) {
            // Read is not timed and has no in-memory branch. It always goes over HTTP because it
            // returns a live response stream.
            UriTemplate uriTemplate = new UriTemplate("{id}/read/{target}/{sectorOffset}/{sectorLength}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            parameters.Add("sectorLength", ParameterEncoder.Encode(sectorLength));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            parameterValues.Add(sectorOffset);
            parameterValues.Add(sectorLength);
            // The returned stream belongs to the caller, who must dispose of it. The range covers
            // sectorLength sectors starting at sectorOffset; for example, offset 2048 and length 8
            // at 512-byte sectors is bytes 1,048,576 to 1,052,671.
            return base.StreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
        }
        
        /// <summary>
        /// Asynchronously issues a Read request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all, snapshot or fallback.</param>
        /// <param name="sectorOffset">The partition specific sector offset.</param>
        /// <param name="sectorLength">The partition specific sector length.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<Stream> StartRead(string id, string target, string sectorOffset, string sectorLength) {
            UriTemplate uriTemplate = new UriTemplate("{id}/read/{target}/{sectorOffset}/{sectorLength}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            parameters.Add("sectorLength", ParameterEncoder.Encode(sectorLength));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            parameterValues.Add(sectorOffset);
            parameterValues.Add(sectorLength);
            return base.StartStreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
        }
        
        /// <summary>
        /// Call Write. Sends a stream to a client system that is written to the specified sector offset using the specified number of sectors from a stream target.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        /// <param name="sectorOffset">The partition specific sector offset.</param>
        /// <param name="sectorLength">The partition specific sector length.</param>
        /// <param name="content">The content.</param>
        public void Write(string id, string target, string sectorOffset, string sectorLength, HttpContent content) {
            // The content length is expected to equal sectorLength × SectorSize; the service, not
            // this client, enforces that.
            UriTemplate uriTemplate = new UriTemplate("{id}/write/{target}/{sectorOffset}/{sectorLength}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            parameters.Add("sectorLength", ParameterEncoder.Encode(sectorLength));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            parameterValues.Add(sectorOffset);
            parameterValues.Add(sectorLength);
            // The content is sent as the POST body. The return value of the streaming call is not
            // used.
            base.StreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST", content);
        }
        
        /// <summary>
        /// Asynchronously issues a Write request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        /// <param name="sectorOffset">The partition specific sector offset.</param>
        /// <param name="sectorLength">The partition specific sector length.</param>
        /// <param name="content">The content.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartWrite(string id, string target, string sectorOffset, string sectorLength, HttpContent content) {
            UriTemplate uriTemplate = new UriTemplate("{id}/write/{target}/{sectorOffset}/{sectorLength}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            parameters.Add("sectorLength", ParameterEncoder.Encode(sectorLength));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            parameterValues.Add(sectorOffset);
            parameterValues.Add(sectorLength);
            return base.StartStreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST", content);
        }
        
        /// <summary>
        /// Call WriteStream. Sends a stream to a client system that is written to the specified target.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        /// <param name="content">The content.</param>
        public void WriteStream(string id, string target, HttpContent content) {
            // There is no offset or length in this route, so the service reads the positions from
            // the content itself.
            UriTemplate uriTemplate = new UriTemplate("{id}/write/{target}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            base.StreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST", content);
        }
        
        /// <summary>
        /// Asynchronously issues a WriteStream request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        /// <param name="content">The content.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartWriteStream(string id, string target, HttpContent content) {
            UriTemplate uriTemplate = new UriTemplate("{id}/write/{target}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            return base.StartStreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST", content);
        }
        
        /// <summary>
        /// Call BeginBatch. Begins a batch of disk writes.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        public void BeginBatch(string id, string target) {
            // Each BeginBatch should be paired with an EndBatch on the same id. EndBatch takes no
            // target, so a batch is ended per handler, not per target.
            UriTemplate uriTemplate = new UriTemplate("{id}/beginBatch/{target}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BeginBatch()");
                this.ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "BeginBatch", parameterValues);
                webLogger.EndMark(webLogMarkReference);
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BeginBatch()");
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                webLogger.EndMark(webLogMarkReference);
            }
        }
        
        /// <summary>
        /// Asynchronously issues a BeginBatch request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="target">The target can be either all or snapshot.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartBeginBatch(string id, string target) {
            UriTemplate uriTemplate = new UriTemplate("{id}/beginBatch/{target}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("target", ParameterEncoder.Encode(target));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(target);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BeginBatch()");
                Task task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "BeginBatch", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.BeginBatch()");
                Task task = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call EndBatch. Ends a batch of disk writes.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        public void EndBatch(string id) {
            // This ends the batch opened by BeginBatch for this handler.
            UriTemplate uriTemplate = new UriTemplate("{id}/endBatch");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.EndBatch()");
                this.ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "EndBatch", parameterValues);
                webLogger.EndMark(webLogMarkReference);
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.EndBatch()");
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                webLogger.EndMark(webLogMarkReference);
            }
        }
        
        /// <summary>
        /// Asynchronously issues a EndBatch request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task StartEndBatch(string id) {
            UriTemplate uriTemplate = new UriTemplate("{id}/endBatch");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.EndBatch()");
                Task task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "EndBatch", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.EndBatch()");
                Task task = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call TranslateSectorOffsetToChsTuple. Translates sector offset to CHS (cylinder/head/sector) tuple
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="sectorOffset">The sector offset to translate</param>
        /// <returns>A tuple in string form in the format C/H/S</returns>
        public string TranslateSectorOffsetToChsTuple(string id, string sectorOffset) {
            // sectorOffset is a query value here, not a path segment as in Read and Write. The
            // result is a "C/H/S" string, not a parsed tuple.
            UriTemplate uriTemplate = new UriTemplate("{id}/translateSectorOffsetToChsTuple?sectorOffset={sectorOffset}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(sectorOffset);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TranslateSectorOffsetToChsTuple()");
                string result = this.ExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "TranslateSectorOffsetToChsTuple", parameterValues);
                
                webLogger.EndMark(webLogMarkReference);
                return result;
            }
            else {
                WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
                string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TranslateSectorOffsetToChsTuple()");
                string result = base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                webLogger.EndMark(webLogMarkReference);
                return result;
                
            }
        }
        
        /// <summary>
        /// Asynchronously issues a TranslateSectorOffsetToChsTuple request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="sectorOffset">The sector offset to translate</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<string> StartTranslateSectorOffsetToChsTuple(string id, string sectorOffset) {
            UriTemplate uriTemplate = new UriTemplate("{id}/translateSectorOffsetToChsTuple?sectorOffset={sectorOffset}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(sectorOffset);
            if (this.DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TranslateSectorOffsetToChsTuple()");
                Task<string> task = StartExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IVirtualDiskManagement", "TranslateSectorOffsetToChsTuple", parameterValues);
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TranslateSectorOffsetToChsTuple()");
                Task<string> task = StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(
                    (t) => {
                        performanceLogger.EndMark(tag);
                    });
                return task;
                
            }
        }
        
        /// <summary>
        /// Call TranslateSectorOffsetToChsTuple using a known ETag. Translates sector offset to CHS (cylinder/head/sector) tuple If the content is unchanged the response will have a null body
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="sectorOffset">The sector offset to translate</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>Response containing the updated ETag and serialized object data or a null value if unchanged</returns>
        public CachedResponse<string> CachedTranslateSectorOffsetToChsTuple(string id, string sectorOffset, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/translateSectorOffsetToChsTuple?sectorOffset={sectorOffset}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(sectorOffset);
            WebPerformanceLogger webLogger = WebPerformanceLogger.Current;
            string webLogMarkReference = (webLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            webLogger.StartMark(webLogMarkReference, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TranslateSectorOffsetToChsTuple()");
            // A null body means the translation for this id and offset is unchanged since
            // knownETag.
            CachedResponse<string> result = base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            
            webLogger.EndMark(webLogMarkReference);
            return result;
        }
        
        /// <summary>
        /// Asynchronously issues a CachedTranslateSectorOffsetToChsTuple request.
        /// </summary>
        /// <param name="id">The id of the handler that is managing the virtual disk.</param>
        /// <param name="sectorOffset">The sector offset to translate</param>
        /// <param name="knownETag">The ETag for a previous response</param>
        /// <returns>A task reflecting the operation.</returns>
        public Task<CachedResponse<string>> StartCachedTranslateSectorOffsetToChsTuple(string id, string sectorOffset, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("{id}/translateSectorOffsetToChsTuple?sectorOffset={sectorOffset}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            parameters.Add("sectorOffset", ParameterEncoder.Encode(sectorOffset));
            List<object> parameterValues = new List<object>();
            parameterValues.Add(id);
            parameterValues.Add(sectorOffset);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IVirtualDiskManagement.TranslateSectorOffsetToChsTuple()");
            Task<CachedResponse<string>> task = StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(
                (t) => {
                    performanceLogger.EndMark(tag);
                });
            return task;
        }
        #endregion
    }
}

namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Threading.Tasks;
    using System.ServiceModel;

    using Replay.Core.Contracts.Repositories;
    using Replay.Core.Client;
    using WCFClientBase;
    using System.Net.Http;
    using Common;
    using Replay.Core.Contracts.DedupeVolumeManager.Jobs;
    using Replay.Profiling;
    using Replay.Common.Contracts;

    /// <summary>
    /// Client class for service interface
    /// </summary>
    public partial class RepositoryManagementCoreClient : ClientBase,IRepositoryManagementCoreClient
    {
        #region IRepositoryManagement
        #region IsRepositoryFrozen
        /// <summary>
        /// Forwards a 'IsRepositoryFrozen' call to the service.
        /// Version of 'IsRepositoryFrozen' that does not use the marshalling of the
        /// Begin/End methods.
        /// </summary>
        /// <param name="repositoryId">parameter 'repositoryId' of the call</param>
        public Task<bool> StartIsRepositoryFrozen(String repositoryId)
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/{repositoryId}/frozen");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            // The route value is passed through ParameterEncoder before binding, so an id
            // containing characters such as '/' or '?' is not read as part of the path.
            templateParameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            // The in-memory path receives the raw, unencoded id; the arguments list must stay in
            // the same order as the parameters of IRepositoryManagement.IsRepositoryFrozen, since
            // the call is matched by interface and method name.
            arguments.Add(repositoryId);
            
            // In-memory calls skip HTTP and the route entirely; only the arguments list and the
            // method name string are used, so a renamed contract method must be renamed here as
            // well.
            if (DoInMemoryCalls)
            {
                var perfLog = WebPerformanceLogger.Current;
                // A fresh Guid tag is made only when the current logger is
                // WebPerformanceLoggerImplementation; any other logger gets an empty tag, so every
                // call through it shares the same tag and its marks are not told apart by tag.
                string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
                perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryFrozen()");
                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "IsRepositoryFrozen", arguments);
                // The mark is ended in a continuation that runs whether the task completes, faults
                // or is cancelled, so the timing is always closed. The continuation is not
                // returned, so callers await the service task itself and a fault in EndMark does
                // not reach them.
                task.ContinueWith(t => perfLog.EndMark(tag));
                return task;
            }
            else
            {
                var perfLog = WebPerformanceLogger.Current;
                string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryFrozen()"); 
                var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateParameters), "GET");
                task.ContinueWith(t => perfLog.EndMark(tag)); 
                return task;
            }
        }
        
        /// <summary>
        /// Forwards a 'IsRepositoryFrozen' call to the service
        /// </summary>
        /// <param name="repositoryId">parameter 'repositoryId' of the call</param>
        /// <param name="knownETag">optinal cached ETag associated with existing response, or null.</param>
        /// <returns>
        /// A CachedResponse object containing information about the outcome of the call
        /// </returns>
        public CachedResponse<bool> CachedIsRepositoryFrozen(String repositoryId, string knownETag)
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/{repositoryId}/frozen");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            templateParameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            // Unused by this method, which has no in-memory branch.
            arguments.Add(repositoryId);
            var perfLog = WebPerformanceLogger.Current;
            string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryFrozen()");
            
                // This cached form always goes over HTTP, even when DoInMemoryCalls is set,
                // because the ETag exchange exists only on the HTTP path. A null knownETag asks
                // for a full response.
                var get = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
                // EndMark is called only when ExecuteServiceCall returns; if it throws, the mark
                // started above is never ended.
                perfLog.EndMark(tag);
                
                
            
            return get;
        }
        
        /// <summary>
        /// Version of 'CachedIsRepositoryFrozen' that does not use the marshalling of the
        /// Begin/End methods. There is no caching around calls made using this interface.
        /// </summary>
        /// <param name="repositoryId">parameter 'repositoryId' of the call</param>
        /// <param name="knownETag">optinal cached ETag associated with existing response, or null.</param>
        public Task<CachedResponse<bool>> StartCachedIsRepositoryFrozen(String repositoryId, string knownETag)
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/{repositoryId}/frozen");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            templateParameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            arguments.Add(repositoryId);
            
            var perfLog = WebPerformanceLogger.Current;
            string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryFrozen()");
            // Always HTTP, like the blocking cached form; the ETag lets the service report an
            // unchanged result instead of resending it.
            var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
            task.ContinueWith(t => perfLog.EndMark(tag));
            return task;
        }
        
        #endregion
        #region GetTotalSizeOfAllCapacityLimitedRepositories
        /// <summary>
        /// Forwards a 'GetTotalSizeOfAllCapacityLimitedRepositories' call to the service.
        /// </summary>
        /// <returns>
        /// An object of type 'ulong' with information returned from the service call.
        /// </returns>
        public ulong GetTotalSizeOfAllCapacityLimitedRepositories()
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/totalSizeOfAllCapacityLimitedRepositories");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            // The route takes no parameters, so the empty templateParameters and arguments lists are both still
            // passed to keep the same call shape as the other methods.
            if (DoInMemoryCalls)
            {
            var _perfLog = WebPerformanceLogger.Current;
            string _tag = _perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            _perfLog.StartMark(_tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetTotalSizeOfAllCapacityLimitedRepositories()");
                var result = ExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetTotalSizeOfAllCapacityLimitedRepositories", arguments);
                // Ended only after a normal return; an exception from the in-memory call leaves
                // the mark open.
                _perfLog.EndMark(_tag);
                
                
                return result;
            }
            
            var perfLog = WebPerformanceLogger.Current;
            string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetTotalSizeOfAllCapacityLimitedRepositories()");
            
                // Synchronous HTTP GET; the returned ulong is the total size reported by the
                // service, so no sum is computed on this side.
                var get = ExecuteServiceCall<ulong>(uriTemplate.BindByName(Uri, templateParameters), "GET");
                // As with the in-memory branch, a thrown exception skips EndMark.
                perfLog.EndMark(tag);
                
                
                return get;
            
        }
        
        /// <summary>
        /// Version of 'GetTotalSizeOfAllCapacityLimitedRepositories' that does not use the marshalling of the
        /// Begin/End methods.
        /// </summary>
        public Task<ulong> StartGetTotalSizeOfAllCapacityLimitedRepositories()
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/totalSizeOfAllCapacityLimitedRepositories");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var perfLog = WebPerformanceLogger.Current;
                string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
                perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetTotalSizeOfAllCapacityLimitedRepositories()");
                var task = StartExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetTotalSizeOfAllCapacityLimitedRepositories", arguments);
                // The mark closes on any outcome of the task, including faults and cancellation.
                task.ContinueWith(t => perfLog.EndMark(tag));
                return task;
            }
            else
            {
                var perfLog = WebPerformanceLogger.Current;
                string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetTotalSizeOfAllCapacityLimitedRepositories()"); 
                var task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(Uri, templateParameters), "GET");
                task.ContinueWith(t => perfLog.EndMark(tag)); 
                return task;
            }
        }
        
        /// <summary>
        /// Forwards a 'GetTotalSizeOfAllCapacityLimitedRepositories' call to the service
        /// </summary>
        /// <param name="knownETag">optinal cached ETag associated with existing response, or null.</param>
        /// <returns>
        /// A CachedResponse object containing information about the outcome of the call
        /// </returns>
        public CachedResponse<ulong> CachedGetTotalSizeOfAllCapacityLimitedRepositories(string knownETag)
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/totalSizeOfAllCapacityLimitedRepositories");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            var perfLog = WebPerformanceLogger.Current;
            string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetTotalSizeOfAllCapacityLimitedRepositories()");
            
                // HTTP only, whatever DoInMemoryCalls says, because the ETag exchange has no
                // in-memory counterpart.
                var get = ExecuteServiceCall<ulong>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
                perfLog.EndMark(tag);
                
                
            
            return get;
        }
        
        /// <summary>
        /// Version of 'CachedGetTotalSizeOfAllCapacityLimitedRepositories' that does not use the marshalling of the
        /// Begin/End methods. There is no caching around calls made using this interface.
        /// </summary>
        /// <param name="knownETag">optinal cached ETag associated with existing response, or null.</param>
        public Task<CachedResponse<ulong>> StartCachedGetTotalSizeOfAllCapacityLimitedRepositories(string knownETag)
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/totalSizeOfAllCapacityLimitedRepositories");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            var perfLog = WebPerformanceLogger.Current;
            string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetTotalSizeOfAllCapacityLimitedRepositories()");
            // The ETag goes with the request so the service may answer that the cached value is
            // still current.
            var task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
            task.ContinueWith(t => perfLog.EndMark(tag));
            return task;
        }
        
        #endregion
        #region StartResizingNasRepositoryDedupeCache
        /// <summary>
        /// Forwards a 'StartResizingNasRepositoryDedupeCache' call to the service.
        /// </summary>
        /// <param name="request">parameter 'request' of the call</param>
        /// <returns>
        /// An object of type 'Guid' with information returned from the service call.
        /// </returns>
        public Guid StartResizingNasRepositoryDedupeCache(ResizeDedupeCacheJobRequest request)
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/resizededupecache");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            // The request object is handed to the in-memory call as is, with no serialization, so
            // the service side sees the caller's own instance.
            arguments.Add(request);
            
            // Both branches return the Guid the service gives for the started resize job; this
            // call starts the work and does not wait for the resize to finish.
            if (DoInMemoryCalls)
            {
            var _perfLog = WebPerformanceLogger.Current;
            string _tag = _perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            _perfLog.StartMark(_tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartResizingNasRepositoryDedupeCache()");
                var result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "StartResizingNasRepositoryDedupeCache", arguments);
                _perfLog.EndMark(_tag);
                
                
                return result;
            }
            
            var perfLog = WebPerformanceLogger.Current;
            string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
            perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartResizingNasRepositoryDedupeCache()");
            
                // PUT with the request as the body; the route has no template variables, so
                // binding with the empty templateParameters only joins the fixed path to Uri.
                var put = ExecuteServiceCall<Guid, ResizeDedupeCacheJobRequest>(uriTemplate.BindByName(Uri, templateParameters), request, "PUT");
                // Skipped if the PUT throws, leaving the mark open.
                perfLog.EndMark(tag);
                
                
                return put;
            
        }
        
        /// <summary>
        /// Version of 'StartResizingNasRepositoryDedupeCache' that does not use the marshalling of the
        /// Begin/End methods.
        /// </summary>
        /// <param name="request">parameter 'request' of the call</param>
        public Task<Guid> StartStartResizingNasRepositoryDedupeCache(ResizeDedupeCacheJobRequest request)
        {
            // Compose route
            UriTemplate uriTemplate = new UriTemplate("repositories/resizededupecache");
            
            // Compose parameter list
            NameValueCollection templateParameters = new NameValueCollection();
            
            // Build in memory call
            List<object> arguments = new List<object>();
            
            arguments.Add(request);
            
            if (DoInMemoryCalls)
            {
                var perfLog = WebPerformanceLogger.Current;
                string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            
                perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartResizingNasRepositoryDedupeCache()");
                // The in-memory task carries the same Guid result as the HTTP branch, so callers
                // need not know which path ran.
                var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "StartResizingNasRepositoryDedupeCache", arguments);
                // The continuation ends the mark on success, fault or cancellation alike.
                task.ContinueWith(t => perfLog.EndMark(tag));
                return task;
            }
            else
            {
                var perfLog = WebPerformanceLogger.Current;
                string tag = perfLog is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLog.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartResizingNasRepositoryDedupeCache()"); 
                // The request is sent as the PUT body; the task result is the job Guid from the
                // service.
                var task = StartExecuteServiceCall<Guid, ResizeDedupeCacheJobRequest>(uriTemplate.BindByName(Uri, templateParameters), request, "PUT");
                task.ContinueWith(t => perfLog.EndMark(tag)); 
                return task;
            }
        }
        
        #endregion
        #endregion
    }
}

/*
 * Client-side wrappers for the repository management service: fetching one file record, reading an
 * error flag, listing failed directories, validating a directory path and updating repository
 * directories. Each method builds a URI from a relative template, binds encoded path values into
 * it, and collects the raw arguments in a list. When DoInMemoryCalls is set, the plain and Start
 * variants pass the operation name and the raw argument list to an in-process call. Otherwise they
 * send an HTTP request against the client's base Uri through the inherited ExecuteServiceCall or
 * StartExecuteServiceCall. Cached variants always take the HTTP route with a caller-supplied ETag
 * and return a CachedResponse. Every call is wrapped in StartMark and EndMark on the current
 * performance logger; the Start variants end the mark in a continuation on the returned task.
 */
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.Contracts;
using Replay.Core.Contracts;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Reporting;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel.Web;
using System.Threading.Tasks;
using System.Web;
using WCFClientBase;

namespace Replay.Core.Client
{
    public partial class RepositoryManagementCoreClient : WCFClientBase.ClientBase, IRepositoryManagementCoreClient
    {
        #region "Generated Methods - GetRepositoryFile"
        /// <summary>
        /// Synchronous lookup of one file record. DoInMemoryCalls is read on every call, so the
        /// route can change between calls on the same client. For ids A and B, the HTTP route
        /// requests repositories/{encoded A}/files/{encoded B} relative to Uri.
        /// </summary>
        public RepositoryFileInfo GetRepositoryFile(string repositoryId, string fileId)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/{repositoryId}/files/{fileId}");
            // BindByName matches these keys to the template variables by name, so each key must be
            // spelled exactly as in the template string. Only the encoded values go into the URI.
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            parameters.Add("fileId", ParameterEncoder.Encode(fileId));
            // The raw, unencoded values are kept separately for the in-memory route. They are
            // positional, so their order must follow the contract method's parameter order:
            // repositoryId first, then fileId.
            List<object> args = new List<object>();
            args.Add(repositoryId);
            args.Add(fileId);
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID, which gives this
                // call its own tag so that its StartMark and EndMark pair up even when calls
                // overlap. Any other logger type receives the same empty tag for every call.
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract method rather than the client method. The sync,
                // Start and Cached variants therefore log under one shared label.
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryFile()");
                // The in-process call is addressed by contract interface name and operation name
                // as strings. Renaming the contract method without updating these strings breaks
                // only this route.
                var result = ExecuteInMemoryServiceCall<RepositoryFileInfo>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryFile", args);
                // There is no try/finally, so EndMark runs only when the call returns normally. An
                // exception propagates past it and leaves the mark unended.
                performanceLogger.EndMark(id);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryFile()");
                // Execute the call
                var result = base.ExecuteServiceCall<RepositoryFileInfo>(uriTemplate.BindByName(Uri, parameters), "GET");
                // On the HTTP route, the bound absolute URI and the verb GET go to the base class,
                // which produces the typed result. The same mark bracketing as the in-memory
                // branch applies.
                performanceLogger.EndMark(id);
                return result;
            }
        }
        /// <summary>
        /// Asynchronous form of GetRepositoryFile. It builds the same URI and argument list and
        /// returns the running task without waiting for it.
        /// </summary>
        public System.Threading.Tasks.Task<RepositoryFileInfo> StartGetRepositoryFile(string repositoryId, string fileId)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/{repositoryId}/files/{fileId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            parameters.Add("fileId", ParameterEncoder.Encode(fileId));
            List<object> args = new List<object>();
            args.Add(repositoryId);
            args.Add(fileId);
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryFile()");
                var task = StartExecuteInMemoryServiceCall<RepositoryFileInfo>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryFile", args);
                // ContinueWith without options runs the continuation when the task completes by
                // any outcome, including fault and cancellation, so the mark is always closed. The
                // original task is returned rather than the continuation, so awaiting it neither
                // waits for EndMark nor hides the task's own exception.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryFile()");
                // Execute the call
                var task = StartExecuteServiceCall<RepositoryFileInfo>(uriTemplate.BindByName(Uri, parameters), "GET");
                // The HTTP route closes its mark the same way as the in-memory branch above. The
                // task is returned immediately, so any failure surfaces only when the caller
                // observes it.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        /// <summary>
        /// Conditional fetch: this method has no DoInMemoryCalls check and always goes over HTTP.
        /// knownETag is passed to the base call, which returns a CachedResponse wrapping the
        /// result, so this variant cannot run in-process.
        /// </summary>
        public CachedResponse<RepositoryFileInfo> CachedGetRepositoryFile(string repositoryId, string fileId, string knownETag)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/{repositoryId}/files/{fileId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            parameters.Add("fileId", ParameterEncoder.Encode(fileId));
            List<object> args = new List<object>();
            args.Add(repositoryId);
            args.Add(fileId);
                
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The same label as the uncached variants, so cached and uncached timings of this
            // operation are recorded together.
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryFile()");
            // Execute the call
            var result = base.ExecuteServiceCall<RepositoryFileInfo>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // The mark is closed only on normal return, as in the uncached form.
            performanceLogger.EndMark(tag);
            return result;
        }
        /// <summary>
        /// Asynchronous conditional fetch. Like CachedGetRepositoryFile it skips the in-memory
        /// route and sends knownETag with the GET.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<RepositoryFileInfo>> StartCachedGetRepositoryFile(string repositoryId, string fileId, string knownETag)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/{repositoryId}/files/{fileId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            parameters.Add("fileId", ParameterEncoder.Encode(fileId));
            List<object> args = new List<object>();
            args.Add(repositoryId);
            args.Add(fileId);
                
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryFile()");
            // Execute the call
            var task = StartExecuteServiceCall<RepositoryFileInfo>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // The mark is closed whenever the request task finishes, whatever its outcome, and the
            // request task itself is returned to the caller.
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
            
        }
        #endregion
        #region "Generated Methods - IsRepoErrors"
        /// <summary>
        /// Reads a boolean flag from the service. The template has no variables, so the bound URI
        /// is always the fixed path repositories/isRepoErrors under Uri.
        /// </summary>
        public bool IsRepoErrors()
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/isRepoErrors");
            // An empty collection is enough because there are no template variables to bind. The
            // empty args list means the in-memory call receives zero arguments.
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepoErrors()");
                // The in-memory route returns the bool directly. The HTTP route below deserialises
                // the same type from the GET response.
                var result = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "IsRepoErrors", args);
                performanceLogger.EndMark(id);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepoErrors()");
                // Execute the call
                var result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
                performanceLogger.EndMark(id);
                return result;
            }
        }
        /// <summary>
        /// Asynchronous form of IsRepoErrors, with the same fixed URI and empty argument list.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartIsRepoErrors()
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/isRepoErrors");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepoErrors()");
                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "IsRepoErrors", args);
                // The continuation closes this call's own tag after the task ends; the caller gets
                // the original task.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepoErrors()");
                // Execute the call
                var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        /// <summary>
        /// Conditional read of the error flag over HTTP only, using knownETag. The answer comes
        /// back wrapped in CachedResponse rather than as a bare bool.
        /// </summary>
        public CachedResponse<bool> CachedIsRepoErrors(string knownETag)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/isRepoErrors");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepoErrors()");
            // Execute the call
            var result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        /// <summary>
        /// Asynchronous conditional form. The task's result is the CachedResponse built by the base
        /// class.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsRepoErrors(string knownETag)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/isRepoErrors");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepoErrors()");
            // Execute the call
            var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
            
        }
        #endregion
        #region "Generated Methods - GetFailedDirectories"
        /// <summary>
        /// Fetches the failed-directory set as a RepositoriesUpdateDirectories. This is the same
        /// type UpdateRepositoriesDirectories sends, so a caller can read it, change it and send it
        /// back with PUT.
        /// </summary>
        public RepositoriesUpdateDirectories GetFailedDirectories()
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/failedDirectories");
            // Empty because the template repositories/failedDirectories has no variables. The
            // in-memory call likewise gets an empty argument list.
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFailedDirectories()");
                var result = ExecuteInMemoryServiceCall<RepositoriesUpdateDirectories>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetFailedDirectories", args);
                performanceLogger.EndMark(id);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFailedDirectories()");
                // Execute the call
                var result = base.ExecuteServiceCall<RepositoriesUpdateDirectories>(uriTemplate.BindByName(Uri, parameters), "GET");
                performanceLogger.EndMark(id);
                return result;
            }
        }
        /// <summary>
        /// Asynchronous form of GetFailedDirectories, choosing the route by DoInMemoryCalls at call
        /// time.
        /// </summary>
        public System.Threading.Tasks.Task<RepositoriesUpdateDirectories> StartGetFailedDirectories()
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/failedDirectories");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFailedDirectories()");
                var task = StartExecuteInMemoryServiceCall<RepositoriesUpdateDirectories>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetFailedDirectories", args);
                // EndMark is attached as a continuation, so it runs after the in-process task
                // finishes and not when this method returns.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFailedDirectories()");
                // Execute the call
                var task = StartExecuteServiceCall<RepositoriesUpdateDirectories>(uriTemplate.BindByName(Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        /// <summary>
        /// Conditional fetch of failed directories over HTTP only, with knownETag passed to the
        /// base GET.
        /// </summary>
        public CachedResponse<RepositoriesUpdateDirectories> CachedGetFailedDirectories(string knownETag)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/failedDirectories");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFailedDirectories()");
            // Execute the call
            var result = base.ExecuteServiceCall<RepositoriesUpdateDirectories>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        /// <summary>
        /// Asynchronous conditional form; it returns the base task that yields the CachedResponse.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<RepositoriesUpdateDirectories>> StartCachedGetFailedDirectories(string knownETag)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/failedDirectories");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
                
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFailedDirectories()");
            // Execute the call
            var task = StartExecuteServiceCall<RepositoriesUpdateDirectories>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
            
        }
        #endregion
        #region "Generated Methods - ValidateDirectoryPath"
        /// <summary>
        /// Sends a directory to the service and returns its bool verdict. The URI has no variables,
        /// so the directory travels only as the request body on the HTTP route and as the single
        /// positional argument on the in-memory route.
        /// </summary>
        public bool ValidateDirectoryPath(RepositoryDirectory directory)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/validateDirectoryPath");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
            // The object itself is added, not an encoded form, because the in-memory call receives
            // it as a method argument.
            args.Add(directory);
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ValidateDirectoryPath()");
                var result = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "ValidateDirectoryPath", args);
                performanceLogger.EndMark(id);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ValidateDirectoryPath()");
                // Execute the call
                var result = base.ExecuteServiceCall<bool, RepositoryDirectory>(uriTemplate.BindByName(Uri, parameters), directory, "POST");
                // The first type argument of the HTTP call is the response type (bool) and the
                // second is the body type (RepositoryDirectory), and it is sent with POST. This
                // operation has no cached variant.
                performanceLogger.EndMark(id);
                return result;
            }
        }
        /// <summary>
        /// Asynchronous form of ValidateDirectoryPath, with the same POST body on the HTTP route.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartValidateDirectoryPath(RepositoryDirectory directory)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/validateDirectoryPath");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
            args.Add(directory);
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ValidateDirectoryPath()");
                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "ValidateDirectoryPath", args);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ValidateDirectoryPath()");
                // Execute the call
                var task = StartExecuteServiceCall<bool, RepositoryDirectory>(uriTemplate.BindByName(Uri, parameters), directory, "POST");
                // The mark is ended after the POST task completes by any outcome; the original
                // task is returned.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        #endregion
        #region "Generated Methods - UpdateRepositoriesDirectories"
        /// <summary>
        /// Sends a full RepositoriesUpdateDirectories to the service and returns nothing. Only this
        /// synchronous form appears for the operation.
        /// </summary>
        public void UpdateRepositoriesDirectories(RepositoriesUpdateDirectories directories)
        {
            // Configure the Uri
            UriTemplate uriTemplate = new UriTemplate("repositories/updateDirectories");
            NameValueCollection parameters = new NameValueCollection();
            List<object> args = new List<object>();
            args.Add(directories);
                
            // Check for in memory call
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositoriesDirectories()");
                // The overload without a type argument is used because the contract method returns
                // nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "UpdateRepositoriesDirectories", args);
                performanceLogger.EndMark(id);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(id, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositoriesDirectories()");
                // Execute the call
                base.ExecuteServiceCall<RepositoriesUpdateDirectories>(uriTemplate.BindByName(Uri, parameters), directories, "PUT");
                // On the HTTP route the directories object is sent as the body of a PUT, and any
                // value the base call returns is discarded. As in the other synchronous methods, a
                // thrown exception skips EndMark.
                performanceLogger.EndMark(id);
            }
        }
        #endregion
    }
}

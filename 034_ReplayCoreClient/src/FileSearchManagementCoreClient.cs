/*
 * Client proxy for a file-search and file-restore service. Each operation either dispatches in
 * process, naming the contract interface and method as strings, or binds a UriTemplate under the
 * "fileSearch/" base address and sends it with an HTTP verb through ClientBase helpers. Every call
 * is wrapped in a start/end mark on WebPerformanceLogger.Current. Every operation except
 * ResetConnection has a blocking form and a Start-prefixed form that returns a Task, and the four
 * GET operations also have Cached forms that send a known ETag and always go over HTTP. The only
 * state the methods share is the base address and the two flags set in the constructor; each call
 * builds its own template, parameter collections and mark id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System;
using System.Collections.Specialized;

using Replay.Core.Contracts;
using Replay.Core.Contracts.FileSearch;
using WCFClientBase;
using Replay.Profiling;
using System.ServiceModel.Description;

namespace Replay.Core.Client
{
    /// <summary>
    /// Implements IFileSearchManagementCoreClient on top of ClientBase. The base class supplies the
    /// Uri, DoInMemoryCalls and IncludeTimestampIntoRequest properties and the ExecuteServiceCall,
    /// StartExecuteServiceCall, ExecuteInMemoryServiceCall and StartExecuteInMemoryServiceCall
    /// helpers that every method below funnels into.
    /// </summary>
    public class FileSearchManagementCoreClient : ClientBase, IFileSearchManagementCoreClient
    {
        internal FileSearchManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "fileSearch/")) { DoInMemoryCalls = doInMemoryCalls; IncludeTimestampIntoRequest = includeTimestampIntoRequest; }


        /// <summary>
        /// Hands the current Uri, which already ends in the "fileSearch/" segment, back to the base
        /// overload, so a reset reconnects to the same address this client was built with.
        /// </summary>
        public void ResetConnection()
        {
            // Uri here is the base-class property set by the constructor, not the uri argument
            // originally passed in.
            ResetConnection(Uri);
        }
        /// <summary>
        /// Blocking call that submits a new search. Over HTTP the request object becomes the POST
        /// body sent to "new". In process it is the single argument passed to the contract's
        /// StartSearch.
        /// </summary>
        public void StartSearch(FileSearchRequest request)
        {
            // The template has no placeholders, so the parameters collection stays empty and the
            // bound address is simply the base plus "new".
            UriTemplate template = new UriTemplate("new");
            NameValueCollection parameters = new NameValueCollection();
            // _parameters carries the arguments for the in-process branch only, added in the same
            // order as this method's own parameters. The HTTP branch uses the parameters
            // collection instead.
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            // DoInMemoryCalls is fixed at construction, so a given client instance always takes
            // the same branch for every non-cached call.
            if (DoInMemoryCalls)
            {
                // The logger is read once and kept in a local, so StartMark and EndMark go to the
                // same instance.
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                // A fresh GUID is generated only when the current logger is a
                // WebPerformanceLoggerImplementation. Any other logger type receives string.Empty
                // as the id, and no GUID is created for it.
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract method and is identical in both branches, so
                // in-process and HTTP timings for an operation are recorded under one name.
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartSearch()");
                // The target is chosen by the interface's full name and the method name as plain
                // strings. Renaming the contract interface or method is therefore not caught by
                // the compiler at this line.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "StartSearch", _parameters);
                // EndMark is reached only when the call returns normally. An exception from the
                // call propagates past it, and the mark is not ended here.
                logger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartSearch()");
                // BindByName combines the base Uri with the template. This overload also takes the
                // request object, which is sent as the body of the POST.
                ExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Task form of StartSearch. It builds the same request and mark, but it returns the
        /// helper's task directly instead of waiting for it.
        /// </summary>
        public Task StartStartSearch(FileSearchRequest request)
        {
            UriTemplate template = new UriTemplate("new");
            NameValueCollection parameters = new NameValueCollection();
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            if (DoInMemoryCalls)
            {
                // The logger is captured in a local so that the continuation lambda closes over
                // this instance even if WebPerformanceLogger.Current differs by the time the task
                // finishes.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartSearch()");
                // StartExecuteInMemoryServiceCall returns a Task for the contract's StartSearch,
                // with the same string-based dispatch as the blocking form.
                Task t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "StartSearch", _parameters);
                // ContinueWith with no options runs once t completes in any state, whether it
                // succeeds, faults or is cancelled, so the mark is ended even on failure. The
                // continuation task itself is discarded: a caller awaiting t can resume before
                // EndMark has run.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                // The returned task is t, not the continuation, so its fault or cancellation
                // reaches the caller unchanged.
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartSearch()");
                Task t = StartExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Blocking call that pauses a search. Over HTTP it sends a POST with no body to
        /// "pause/{searchId}". In process it calls the contract's PauseSearch with the raw id.
        /// </summary>
        public void PauseSearch(string searchId)
        {
            // The placeholder name in braces must match the key added to the parameters collection
            // on the next lines; BindByName looks values up by that name.
            UriTemplate template = new UriTemplate("pause/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            // Only the URL value goes through ParameterEncoder.Encode. The in-process list below
            // receives searchId exactly as the caller passed it.
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            // The raw id is used here because no URL is built on the in-process path.
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.PauseSearch()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "PauseSearch", _parameters);
                logger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.PauseSearch()");
                // This ExecuteServiceCall overload takes no body argument, so the POST carries
                // only the id in its path.
                ExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Task form of PauseSearch. It uses the same template and verb, and ends the mark by
        /// continuation as StartStartSearch does.
        /// </summary>
        public Task StartPauseSearch(string searchId)
        {
            UriTemplate template = new UriTemplate("pause/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.PauseSearch()");
                Task t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "PauseSearch", _parameters);
                // The mark is closed after the pause task settles, regardless of outcome. The
                // caller's await is not ordered with this EndMark.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.PauseSearch()");
                Task t = StartExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Blocking call that resumes a paused search. For an id whose encoded form is s1, the
        /// bound address is the base followed by "resume/s1", sent as a bodiless POST.
        /// </summary>
        public void ResumeSearch(string searchId)
        {
            UriTemplate template = new UriTemplate("resume/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            // The "searchId" key matches the {searchId} placeholder in "resume/{searchId}".
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.ResumeSearch()");
                // The in-process target is the contract's ResumeSearch, and its one argument is
                // the id.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "ResumeSearch", _parameters);
                logger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.ResumeSearch()");
                // Same bodiless POST overload as pause and cancel; only the path segment differs.
                ExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Task form of ResumeSearch, returning the helper's task with a continuation that ends the
        /// mark.
        /// </summary>
        public Task StartResumeSearch(string searchId)
        {
            UriTemplate template = new UriTemplate("resume/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.ResumeSearch()");
                Task t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "ResumeSearch", _parameters);
                // The continuation ends the mark whether the resume succeeds or fails.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.ResumeSearch()");
                Task t = StartExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Blocking call that cancels a search, sent as a bodiless POST to "cancel/{searchId}" or
        /// dispatched to the contract's CancelSearch in process.
        /// </summary>
        public void CancelSearch(string searchId)
        {
            UriTemplate template = new UriTemplate("cancel/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            // The key must stay "searchId" to fill the {searchId} placeholder in the cancel
            // template.
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelSearch()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "CancelSearch", _parameters);
                logger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelSearch()");
                // A failure here propagates before EndMark, as in the other blocking methods.
                ExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Task form of CancelSearch, with the same address, verb and continuation-based mark.
        /// </summary>
        public Task StartCancelSearch(string searchId)
        {
            UriTemplate template = new UriTemplate("cancel/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelSearch()");
                Task t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "CancelSearch", _parameters);
                // The mark is closed after the cancel task settles; the continuation's own task is
                // not observed.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelSearch()");
                Task t = StartExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Blocking call that deletes a search. The template is just "{searchId}", so the address
        /// is the id directly under the base; the DELETE verb is what distinguishes this call from
        /// the others.
        /// </summary>
        public void DeleteSearch(string searchId)
        {
            // With no fixed segment, an id whose encoded form is s1 binds to the base followed by
            // "s1".
            UriTemplate template = new UriTemplate("{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.DeleteSearch()");
                // In process, the contract's DeleteSearch is called with the raw id; no verb is
                // involved on this path.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "DeleteSearch", _parameters);
                logger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.DeleteSearch()");
                ExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Task form of DeleteSearch, using the same "{searchId}" template and DELETE verb.
        /// </summary>
        public Task StartDeleteSearch(string searchId)
        {
            UriTemplate template = new UriTemplate("{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.DeleteSearch()");
                Task t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "DeleteSearch", _parameters);
                // EndMark runs after the delete task settles, whatever its outcome.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.DeleteSearch()");
                // The bodiless DELETE is issued through the task-returning helper.
                Task t = StartExecuteServiceCall(template.BindByName(Uri, parameters), "DELETE");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Blocking read of every search's status, returned as a FileSearchInfoCollection. The
        /// method has no arguments, so both the parameters collection and _parameters stay empty.
        /// </summary>
        public FileSearchInfoCollection GetAllSearchStatuses()
        {
            UriTemplate template = new UriTemplate("all");
            NameValueCollection parameters = new NameValueCollection();
            List<object> _parameters = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetAllSearchStatuses()");
                // The generic overload returns the contract method's result typed as
                // FileSearchInfoCollection. It is held in r so that EndMark can run before the
                // return.
                FileSearchInfoCollection r = ExecuteInMemoryServiceCall<FileSearchInfoCollection>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetAllSearchStatuses", _parameters);
                logger.EndMark(id);
                return r;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetAllSearchStatuses()");
                // A GET to "all" with no body; the generic overload yields the typed result.
                FileSearchInfoCollection r = ExecuteServiceCall<FileSearchInfoCollection>(template.BindByName(Uri, parameters), "GET");
                logger.EndMark(id);
                return r;
            }
        }
        /// <summary>
        /// Task form of GetAllSearchStatuses. The typed task is returned, so callers read the
        /// collection from its Result or by awaiting it.
        /// </summary>
        public Task<FileSearchInfoCollection> StartGetAllSearchStatuses()
        {
            UriTemplate template = new UriTemplate("all");
            NameValueCollection parameters = new NameValueCollection();
            List<object> _parameters = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetAllSearchStatuses()");
                Task<FileSearchInfoCollection> t = StartExecuteInMemoryServiceCall<FileSearchInfoCollection>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetAllSearchStatuses", _parameters);
                // ContinueWith on a Task<T> leaves t unchanged; t is still what the caller gets,
                // with its result intact.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetAllSearchStatuses()");
                Task<FileSearchInfoCollection> t = StartExecuteServiceCall<FileSearchInfoCollection>(template.BindByName(Uri, parameters), "GET");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Conditional read of all statuses. There is no DoInMemoryCalls check, so this always goes
        /// over HTTP even when the client is in in-process mode. The knownETag is passed to the
        /// base overload, which returns a CachedResponse wrapper; how a matching tag is handled is
        /// decided there.
        /// </summary>
        public CachedResponse<FileSearchInfoCollection> CachedGetAllSearchStatuses(string knownETag)
        {
            UriTemplate template = new UriTemplate("all");
            NameValueCollection parameters = new NameValueCollection();
            List<object> _parameters = new List<object>();
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The label matches the non-cached GetAllSearchStatuses, so cached and plain reads are
            // timed under the same name.
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetAllSearchStatuses()");
            // The three-argument ExecuteServiceCall overload, with address, verb and ETag, is the
            // one that produces CachedResponse<T> rather than a bare T.
            CachedResponse<FileSearchInfoCollection> r = ExecuteServiceCall<FileSearchInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(id);
            return r;
        }

        /// <summary>
        /// Task form of the cached read, also HTTP only, and ending its mark by continuation.
        /// </summary>
        public Task<CachedResponse<FileSearchInfoCollection>> StartCachedGetAllSearchStatuses(string knownETag)
        {
            UriTemplate template = new UriTemplate("all");
            NameValueCollection parameters = new NameValueCollection();
            List<object> _parameters = new List<object>();
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetAllSearchStatuses()");
            // The generic argument is the payload type FileSearchInfoCollection; the helper wraps
            // it in CachedResponse inside the returned task.
            Task<CachedResponse<FileSearchInfoCollection>> t = StartExecuteServiceCall<FileSearchInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
            t.ContinueWith(task => performanceLogger.EndMark(tag));
            return t;
        }

        /// <summary>
        /// Blocking read of one search's status via "info/{searchId}", returned as a single
        /// FileSearchInfo.
        /// </summary>
        public FileSearchInfo GetSearchStatus(string searchId)
        {
            UriTemplate template = new UriTemplate("info/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            // The encoded id fills {searchId}. For an encoded id s1, the request goes to the base
            // followed by "info/s1".
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchStatus()");
                // In process, the contract's GetSearchStatus is called with the raw id and its
                // result is typed as FileSearchInfo.
                FileSearchInfo r = ExecuteInMemoryServiceCall<FileSearchInfo>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetSearchStatus", _parameters);
                logger.EndMark(id);
                return r;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchStatus()");
                // GET with no body; the typed result is returned after the mark ends.
                FileSearchInfo r = ExecuteServiceCall<FileSearchInfo>(template.BindByName(Uri, parameters), "GET");
                logger.EndMark(id);
                return r;
            }
        }
        /// <summary>
        /// Task form of GetSearchStatus; the caller gets the typed task itself.
        /// </summary>
        public Task<FileSearchInfo> StartGetSearchStatus(string searchId)
        {
            UriTemplate template = new UriTemplate("info/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchStatus()");
                Task<FileSearchInfo> t = StartExecuteInMemoryServiceCall<FileSearchInfo>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetSearchStatus", _parameters);
                // The mark is ended once the status task settles, including on fault or
                // cancellation.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchStatus()");
                Task<FileSearchInfo> t = StartExecuteServiceCall<FileSearchInfo>(template.BindByName(Uri, parameters), "GET");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Conditional status read for one search. It always uses HTTP and sends knownETag through
        /// the base overload that returns CachedResponse&lt;FileSearchInfo&gt;.
        /// </summary>
        public CachedResponse<FileSearchInfo> CachedGetSearchStatus(string searchId, string knownETag)
        {
            UriTemplate template = new UriTemplate("info/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchStatus()");
            // The address is bound exactly as in GetSearchStatus, so both forms hit the same
            // resource and differ only in the ETag passed along.
            CachedResponse<FileSearchInfo> r = ExecuteServiceCall<FileSearchInfo>(template.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(id);
            return r;
        }

        /// <summary>
        /// Task form of CachedGetSearchStatus, using the same address and ETag.
        /// </summary>
        public Task<CachedResponse<FileSearchInfo>> StartCachedGetSearchStatus(string searchId, string knownETag)
        {
            UriTemplate template = new UriTemplate("info/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchStatus()");
            // The task yields CachedResponse<FileSearchInfo>, built by the base helper from the
            // GET response.
            Task<CachedResponse<FileSearchInfo>> t = StartExecuteServiceCall<FileSearchInfo>(template.BindByName(Uri, parameters), "GET", knownETag);
            t.ContinueWith(task => performanceLogger.EndMark(tag));
            return t;
        }

        /// <summary>
        /// Blocking read of one page of results. startIndex is a string and is placed in the query
        /// string, so it is not parsed or range-checked here.
        /// </summary>
        public FoundFileInfoCollection GetSearchResults(string searchId, string startIndex)
        {
            // The query name is "start" but its placeholder is {startIndex}. For encoded values s1
            // and 100, the address is the base followed by "results/s1?start=100".
            UriTemplate template = new UriTemplate("results/{searchId}?start={startIndex}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            // The collection key is the placeholder name "startIndex", not the query name "start";
            // BindByName matches on placeholder names.
            parameters.Add("startIndex", ParameterEncoder.Encode(startIndex));
            List<object> _parameters = new List<object>();
            // searchId and then startIndex are added in the order of this method's own parameters,
            // and both are raw, unencoded values.
            _parameters.Add(searchId);
            _parameters.Add(startIndex);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchResults()");
                // In process, the contract's GetSearchResults receives the two raw strings from
                // _parameters.
                FoundFileInfoCollection r = ExecuteInMemoryServiceCall<FoundFileInfoCollection>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetSearchResults", _parameters);
                logger.EndMark(id);
                return r;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchResults()");
                // GET with both values carried in the URL; the typed FoundFileInfoCollection is
                // returned.
                FoundFileInfoCollection r = ExecuteServiceCall<FoundFileInfoCollection>(template.BindByName(Uri, parameters), "GET");
                logger.EndMark(id);
                return r;
            }
        }
        /// <summary>
        /// Task form of GetSearchResults, with the same two-variable template and parameter order.
        /// </summary>
        public Task<FoundFileInfoCollection> StartGetSearchResults(string searchId, string startIndex)
        {
            UriTemplate template = new UriTemplate("results/{searchId}?start={startIndex}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            parameters.Add("startIndex", ParameterEncoder.Encode(startIndex));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            _parameters.Add(startIndex);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchResults()");
                Task<FoundFileInfoCollection> t = StartExecuteInMemoryServiceCall<FoundFileInfoCollection>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetSearchResults", _parameters);
                // The mark ends once the results task settles; callers awaiting t are not ordered
                // with this EndMark.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchResults()");
                Task<FoundFileInfoCollection> t = StartExecuteServiceCall<FoundFileInfoCollection>(template.BindByName(Uri, parameters), "GET");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Conditional page read. It always uses HTTP, and knownETag travels alongside the same
        /// path and query as GetSearchResults.
        /// </summary>
        public CachedResponse<FoundFileInfoCollection> CachedGetSearchResults(string searchId, string startIndex, string knownETag)
        {
            UriTemplate template = new UriTemplate("results/{searchId}?start={startIndex}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            parameters.Add("startIndex", ParameterEncoder.Encode(startIndex));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            _parameters.Add(startIndex);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchResults()");
            // The ETag applies to the exact bound address, so each searchId and startIndex
            // combination is its own resource.
            CachedResponse<FoundFileInfoCollection> r = ExecuteServiceCall<FoundFileInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(id);
            return r;
        }

        /// <summary>
        /// Task form of the cached page read.
        /// </summary>
        public Task<CachedResponse<FoundFileInfoCollection>> StartCachedGetSearchResults(string searchId, string startIndex, string knownETag)
        {
            UriTemplate template = new UriTemplate("results/{searchId}?start={startIndex}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(searchId));
            parameters.Add("startIndex", ParameterEncoder.Encode(startIndex));
            List<object> _parameters = new List<object>();
            _parameters.Add(searchId);
            _parameters.Add(startIndex);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetSearchResults()");
            // Returns CachedResponse<FoundFileInfoCollection> through the task, built from the
            // bound results address and the ETag.
            Task<CachedResponse<FoundFileInfoCollection>> t = StartExecuteServiceCall<FoundFileInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
            t.ContinueWith(task => performanceLogger.EndMark(tag));
            return t;
        }

        /// <summary>
        /// Blocking call that starts a file restore, despite the Start prefix in its name. It POSTs
        /// the request object to "fileRetriever/new", which sits under the same "fileSearch/" base
        /// as the search calls.
        /// </summary>
        public void StartRestoreFiles(FileRestoreRequest request)
        {
            // The nested path binds as base plus "fileRetriever/new"; the template has no
            // placeholders, so the parameters collection stays empty.
            UriTemplate template = new UriTemplate("fileRetriever/new");
            NameValueCollection parameters = new NameValueCollection();
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartRestoreFiles()");
                // In process, the contract's StartRestoreFiles is called with the request object
                // as its single argument.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "StartRestoreFiles", _parameters);
                logger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartRestoreFiles()");
                // The body overload sends the restore request as the POST payload, the same way
                // StartSearch sends its request.
                ExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Task form of StartRestoreFiles; the doubled prefix comes from adding the Start prefix
        /// used by every task form to a method already named Start.
        /// </summary>
        public Task StartStartRestoreFiles(FileRestoreRequest request)
        {
            UriTemplate template = new UriTemplate("fileRetriever/new");
            NameValueCollection parameters = new NameValueCollection();
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartRestoreFiles()");
                Task t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "StartRestoreFiles", _parameters);
                // The continuation ends the restore mark once the task settles, in any state.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.StartRestoreFiles()");
                // Same address and body as the blocking form, issued through the task-returning
                // helper.
                Task t = StartExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Blocking read of a restore's file count, returned as uint. The id goes into
        /// "fileRetriever/count/{restoreId}", so the key here is "restoreId".
        /// </summary>
        public uint GetRestoredFilesCount(string restoreId)
        {
            UriTemplate template = new UriTemplate("fileRetriever/count/{restoreId}");
            NameValueCollection parameters = new NameValueCollection();
            // The key "restoreId" matches this template's placeholder; the cancel-restore template
            // further down uses a different placeholder name.
            parameters.Add("restoreId", ParameterEncoder.Encode(restoreId));
            List<object> _parameters = new List<object>();
            _parameters.Add(restoreId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetRestoredFilesCount()");
                // Generic over the value type uint, so the in-process result comes back without a
                // wrapper.
                uint r = ExecuteInMemoryServiceCall<uint>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetRestoredFilesCount", _parameters);
                logger.EndMark(id);
                return r;
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetRestoredFilesCount()");
                // GET with the id in the path; the count is returned after the mark ends.
                uint r = ExecuteServiceCall<uint>(template.BindByName(Uri, parameters), "GET");
                logger.EndMark(id);
                return r;
            }
        }
        /// <summary>
        /// Task form of GetRestoredFilesCount, returning Task&lt;uint&gt;.
        /// </summary>
        public Task<uint> StartGetRestoredFilesCount(string restoreId)
        {
            UriTemplate template = new UriTemplate("fileRetriever/count/{restoreId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("restoreId", ParameterEncoder.Encode(restoreId));
            List<object> _parameters = new List<object>();
            _parameters.Add(restoreId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetRestoredFilesCount()");
                Task<uint> t = StartExecuteInMemoryServiceCall<uint>("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "GetRestoredFilesCount", _parameters);
                // The mark is closed after the count task settles, whether or not it succeeds.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetRestoredFilesCount()");
                Task<uint> t = StartExecuteServiceCall<uint>(template.BindByName(Uri, parameters), "GET");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }

        /// <summary>
        /// Conditional count read. It always uses HTTP, and knownETag is passed to the overload
        /// that returns CachedResponse&lt;uint&gt;.
        /// </summary>
        public CachedResponse<uint> CachedGetRestoredFilesCount(string restoreId, string knownETag)
        {
            UriTemplate template = new UriTemplate("fileRetriever/count/{restoreId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("restoreId", ParameterEncoder.Encode(restoreId));
            List<object> _parameters = new List<object>();
            _parameters.Add(restoreId);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetRestoredFilesCount()");
            // The address is bound exactly as in GetRestoredFilesCount; only the ETag and the
            // wrapped return type differ.
            CachedResponse<uint> r = ExecuteServiceCall<uint>(template.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(id);
            return r;
        }

        /// <summary>
        /// Task form of the cached count read.
        /// </summary>
        public Task<CachedResponse<uint>> StartCachedGetRestoredFilesCount(string restoreId, string knownETag)
        {
            UriTemplate template = new UriTemplate("fileRetriever/count/{restoreId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("restoreId", ParameterEncoder.Encode(restoreId));
            List<object> _parameters = new List<object>();
            _parameters.Add(restoreId);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.GetRestoredFilesCount()");
            // The task yields CachedResponse<uint> from the bound count address.
            Task<CachedResponse<uint>> t = StartExecuteServiceCall<uint>(template.BindByName(Uri, parameters), "GET", knownETag);
            t.ContinueWith(task => performanceLogger.EndMark(tag));
            return t;
        }

        /// <summary>
        /// Blocking call that cancels a restore. The template's placeholder is named {searchId}
        /// even though the value is a restore id; the key on the following lines uses the same
        /// name, and renaming one without the other would leave the placeholder unfilled.
        /// </summary>
        public void CancelRestore(string restoreId)
        {
            UriTemplate template = new UriTemplate("fileRetriever/cancel/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            // restoreId is encoded and stored under "searchId" to match the placeholder in
            // "fileRetriever/cancel/{searchId}".
            parameters.Add("searchId", ParameterEncoder.Encode(restoreId));
            List<object> _parameters = new List<object>();
            // The in-process list carries the raw restoreId for the contract's CancelRestore.
            _parameters.Add(restoreId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelRestore()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "CancelRestore", _parameters);
                logger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(id, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelRestore()");
                // A bodiless POST, like the search cancel, but under the fileRetriever path.
                ExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Task form of CancelRestore, with the same placeholder-name pairing and a continuation
        /// that ends the mark.
        /// </summary>
        public Task StartCancelRestore(string restoreId)
        {
            UriTemplate template = new UriTemplate("fileRetriever/cancel/{searchId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("searchId", ParameterEncoder.Encode(restoreId));
            List<object> _parameters = new List<object>();
            _parameters.Add(restoreId);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelRestore()");
                Task t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.FileSearch.IFileSearchManagement", "CancelRestore", _parameters);
                // The mark ends after the cancel-restore task settles, regardless of outcome.
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FileSearch.IFileSearchManagement.CancelRestore()");
                // The returned task is the helper's own, so any fault from the POST reaches the
                // caller.
                Task t = StartExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
                t.ContinueWith(task => performanceLogger.EndMark(tag));
                return t;
            }
        }
    }
}

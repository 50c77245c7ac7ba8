/*
 * Client-side proxy for the transfer queue management contract of a Core. Each queue operation
 * either dispatches an in-memory call, naming the contract interface and method as strings, or
 * sends a REST request bound from a URI template under the "xfer/queue/" base. Each operation has
 * a blocking form and a Start form that returns a Task, and the read operations also have Cached
 * forms that send a known ETag and always go over HTTP. Every queue call is wrapped in a
 * performance-logger mark that opens before the call and closes after it, through a finally block
 * in blocking forms and a task continuation in Start forms. The DoInMemoryCalls flag, set at
 * construction, chooses the path for each non-cached call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Microsoft.Http;
using Replay.Core.Contracts.Transfer;
using Replay.Profiling;
using WCFClientBase;
namespace Replay.Core.Client
{
    /// <summary>
    /// Builds on ClientBase, which supplies Uri, DoInMemoryCalls, IncludeTimestampIntoRequest and
    /// the Execute helpers called below. The routes used are "entries" (GET for the list, DELETE to
    /// cancel all), "entries/{transferid}" (GET, DELETE, POST for priority), "pendingEntries" and
    /// "activeEntries" (GET), and "config" (GET, POST). Several operations share one path and
    /// differ only by verb, so each verb string must stay paired with its template.
    /// </summary>
    public class TransferQueueManagementCoreClient : ClientBase, ITransferQueueManagementCoreClient 
    {
        #region ITransferQueueManagement Members


        /// <summary>
        /// Initializes a new instance of the TransferQueueManagementCoreClient class which will connect
        /// to an available Core instance passing the calls to it and processing
        /// the results.
        /// </summary>
        /// <param name="clientProxy">The method to call to authenticate the client.</param>
        /// <param name="uri">Where to connect to the Core instance.</param>
        /// <param name="doInMemoryCalls">Whether to perform calls in memory or using WCF.</param>
        /// <param name="includeTimestampIntoRequest">Whether a timestamp with the current date and time for the client
        /// should be added to the request. If set to true the client request will timeout if the
        /// local time differs too much from the server time.</param>
        internal TransferQueueManagementCoreClient(IClientAuthentication clientProxy,
            Uri uri,
            bool doInMemoryCalls,
            bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "xfer/queue/"))
        {
            // The base constructor has already run with new Uri(uri, "xfer/queue/"). Standard
            // relative-URI resolution keeps the last segment of uri only when its path ends in a
            // slash; without that slash, "xfer/queue/" replaces the segment. These two flags are
            // stored once on the base and are read again by every call in this class.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }


          
        /// <summary>
        /// Passes the client's current Uri property to the base reset. It opens no performance mark
        /// and has no in-memory branch, so it behaves the same in both modes.
        /// </summary>
        public void ResetConnection()
        {
            base.ResetConnection(Uri);
        }
        
        /// <summary>
        /// Reads the whole queue, either through the in-memory call "GetQueueContents" with no
        /// arguments or through a GET on the "entries" template bound against Uri.
        /// </summary>
        public Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection GetQueueContents()
        {
            // The template has no variables, so bindValues stays empty and binding only appends
            // the fixed path to Uri.
            UriTemplate baseUri = new UriTemplate("entries");
            NameValueCollection bindValues = new NameValueCollection();
            // The in-memory path uses this positional argument list. It is empty here because the
            // contract method takes no arguments.
            List<object> parameters = new List<object>();
            
            // The flag is read on each call, so both branches must produce the same result type
            // and the same logging.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID tag is created only when the current logger is a
                // WebPerformanceLoggerImplementation. Any other logger receives string.Empty for
                // every call, so only that logger type can tell overlapping marks apart.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                // The description joins interface, method and an always-empty argument list. For
                // example, "ITransferQueueManagement" plus "GetQueueContents" gives
                // "Replay.Core.Contracts.Transfer.ITransferQueueManagement.GetQueueContents()".
                // The category "WCF" is also used on the in-memory branch.
                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueContents", ""));
                try
                {
                    // The contract and method are named as plain strings, so the compiler does not
                    // check them against the contract. A renamed contract method must be updated
                    // here by hand.
                    return ExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueContents", parameters);
                }
                finally
                {
                    // The finally block closes the mark even when the call throws, so a failed
                    // call never leaves a mark open.
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                // The HTTP branch repeats the logger setup rather than sharing it, so a change to
                // the tag or description must be made in both branches.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueContents", ""));
                try
                {
                    // The bound URI and the verb "GET" go to the base helper. Here the generic
                    // argument is the response type to read.
                    return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of GetQueueContents. The mark opens now and stays open until the returned task
        /// finishes, not when this method returns.
        /// </summary>
        public Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> StartGetQueueContents()
        {
            UriTemplate baseUri = new UriTemplate("entries");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueContents", ""));
                try
                {
                    // Only starting the call happens inside the try. Errors that occur later
                    // surface through the task, not through the catch below.
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueContents", parameters);
                    // A ContinueWith with default options runs when the task completes in any way:
                    // success, fault or cancellation. The continuation task is discarded and the
                    // original task is returned, so a caller awaiting it can resume before EndMark
                    // has run.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    // Closes the mark when starting the call throws synchronously. No task exists
                    // then to carry a continuation, so the mark would otherwise stay open.
                    performanceLogger.EndMark(tag);
                    // A bare throw rethrows the same exception with its original stack trace.
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "GetQueueContents", ""));
                try
                {
                    // The same pattern as the in-memory branch above, but the task comes from the
                    // HTTP helper with the bound "entries" URI and "GET".
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET");
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }

        /// <summary>
        /// Conditional variant of GetQueueContents. It has no DoInMemoryCalls check, so it always
        /// issues an HTTP GET, even for a client built for in-memory calls. The caller's knownETag
        /// goes to the base helper, and the result comes back wrapped in CachedResponse.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> CachedGetQueueContents(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("entries");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            // The description is the same as for GetQueueContents, so cached and plain reads
            // cannot be told apart in the performance log.
            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueContents", ""));
            try
            {
                // This three-argument overload takes the ETag after the verb, unlike the
                // two-argument form used in the blocking read.
                return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
            }
            finally
            {
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of the cached read. Like the blocking version, it always uses HTTP and never
        /// the in-memory path.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>> StartCachedGetQueueContents(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("entries");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueContents", ""));
            try
            {
                // The helper's generic argument is the payload type, while the task it returns
                // wraps that payload in CachedResponse.
                Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
                // As in StartGetQueueContents, the mark closes whenever the task completes, but
                // the caller receives the original task rather than this continuation.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            catch
            {
                performanceLogger.EndMark(tag);
                throw;
            }
        }


        /// <summary>
        /// Same shape as GetQueueContents. Only the template "pendingEntries" and the contract
        /// method name "GetPendingQueueEntries" differ, and the result is the same collection type.
        /// </summary>
        public Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection GetPendingQueueEntries()
        {
            // The template string and the method name string both identify the operation. Changing
            // only one of them would make the two modes reach different operations.
            UriTemplate baseUri = new UriTemplate("pendingEntries");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                // The empty argument list in the description matches the empty parameters list for
                // this call.
                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetPendingQueueEntries", ""));
                try
                {
                    return ExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetPendingQueueEntries", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetPendingQueueEntries", ""));
                try
                {
                    // The HTTP branch sends a GET to the bound "pendingEntries" path and reads the
                    // same collection type as the in-memory branch.
                    return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of GetPendingQueueEntries. Its mark stays open until the task completes.
        /// </summary>
        public Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> StartGetPendingQueueEntries()
        {
            UriTemplate baseUri = new UriTemplate("pendingEntries");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetPendingQueueEntries", ""));
                try
                {
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetPendingQueueEntries", parameters);
                    // The continuation closes the mark once the task finishes, whatever its
                    // outcome.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    // The mark is closed here only if starting the call threw before any task
                    // existed.
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "GetPendingQueueEntries", ""));
                try
                {
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET");
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }

        /// <summary>
        /// ETag-conditional read of pending entries. It always goes over HTTP and ignores
        /// DoInMemoryCalls.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> CachedGetPendingQueueEntries(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("pendingEntries");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetPendingQueueEntries", ""));
            try
            {
                // The known ETag is the third argument. The base helper returns the CachedResponse
                // wrapper.
                return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
            }
            finally
            {
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of the cached pending-entries read. It always uses HTTP.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>> StartCachedGetPendingQueueEntries(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("pendingEntries");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetPendingQueueEntries", ""));
            try
            {
                // The task's result is CachedResponse of the collection, not the bare collection
                // returned by StartGetPendingQueueEntries.
                Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            catch
            {
                performanceLogger.EndMark(tag);
                throw;
            }
        }


        /// <summary>
        /// Reads the active entries through the template "activeEntries" or the in-memory method
        /// "GetActiveQueueEntries". Apart from those two strings it mirrors GetQueueContents.
        /// </summary>
        public Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection GetActiveQueueEntries()
        {
            UriTemplate baseUri = new UriTemplate("activeEntries");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetActiveQueueEntries", ""));
                try
                {
                    // The in-memory call gets the empty parameters list because the contract
                    // method takes no arguments.
                    return ExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetActiveQueueEntries", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetActiveQueueEntries", ""));
                try
                {
                    // The HTTP branch sends a GET to the bound "activeEntries" path and returns
                    // the same collection type.
                    return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of GetActiveQueueEntries. The mark spans the whole asynchronous call.
        /// </summary>
        public Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> StartGetActiveQueueEntries()
        {
            UriTemplate baseUri = new UriTemplate("activeEntries");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetActiveQueueEntries", ""));
                try
                {
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetActiveQueueEntries", parameters);
                    // EndMark runs on success, fault or cancellation, but possibly after the
                    // caller has already seen the task complete.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "GetActiveQueueEntries", ""));
                try
                {
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET");
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }

        /// <summary>
        /// ETag-conditional read of active entries. Like the other Cached methods, it has no
        /// in-memory branch.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection> CachedGetActiveQueueEntries(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("activeEntries");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetActiveQueueEntries", ""));
            try
            {
                return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
            }
            finally
            {
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of the cached active-entries read. It always uses HTTP.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>> StartCachedGetActiveQueueEntries(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("activeEntries");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetActiveQueueEntries", ""));
            try
            {
                // If starting the call throws, no continuation is attached and the catch below
                // closes the mark instead.
                Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfoCollection>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            catch
            {
                performanceLogger.EndMark(tag);
                throw;
            }
        }


        /// <summary>
        /// Cancels every queued transfer. Over HTTP it sends DELETE to the same "entries" path that
        /// GetQueueContents reads with GET, so only the verb tells the two apart.
        /// </summary>
        public void CancelAllTransfers()
        {
            UriTemplate baseUri = new UriTemplate("entries");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelAllTransfers", ""));
                try
                {
                    // The non-generic in-memory overload is used because the contract method
                    // returns nothing.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelAllTransfers", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelAllTransfers", ""));
                try
                {
                    // The non-generic HTTP overload sends the DELETE and reads no result. Failures
                    // surface only as exceptions, which the finally lets pass after closing the
                    // mark.
                    ExecuteServiceCall(baseUri.BindByName(Uri, bindValues), "DELETE");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of CancelAllTransfers. It returns a plain Task, which completes when the
        /// cancel request finishes.
        /// </summary>
        public Task StartCancelAllTransfers()
        {
            UriTemplate baseUri = new UriTemplate("entries");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelAllTransfers", ""));
                try
                {
                    // The non-generic start helper returns a plain Task with no result to read.
                    Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelAllTransfers", parameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "CancelAllTransfers", ""));
                try
                {
                    // Sends DELETE to the bound "entries" path, the same target as
                    // CancelAllTransfers.
                    Task task = StartExecuteServiceCall(baseUri.BindByName(Uri, bindValues), "DELETE");
                    // The mark closes when the DELETE task completes in any state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }

        /// <summary>
        /// Fetches one queue entry by id. The id goes into the "{transferid}" path segment for HTTP
        /// and into the in-memory argument list otherwise.
        /// </summary>
        public Replay.Core.Contracts.Transfer.TransferQueueEntryInfo GetEntryInfo(string transferId)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            // The URI receives the ParameterEncoder form of the id under the key "transferid",
            // which must match the template variable name. The in-memory list below receives the
            // id exactly as given, so the two are deliberately different values.
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));
            List<object> parameters = new List<object>();
            // The list is positional, and the id is the contract method's only argument.
            parameters.Add(transferId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                // The description's argument list stays empty, so the id is not logged and marks
                // for different ids carry the same text.
                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetEntryInfo", ""));
                try
                {
                    return ExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetEntryInfo", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetEntryInfo", ""));
                try
                {
                    // A GET on the bound entry path reads a single TransferQueueEntryInfo rather
                    // than a collection.
                    return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>(baseUri.BindByName(Uri, bindValues), "GET");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of GetEntryInfo. It prepares the id in the same two forms: encoded for the
        /// path and raw for the in-memory call.
        /// </summary>
        public Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo> StartGetEntryInfo(string transferId)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));
            List<object> parameters = new List<object>();
            parameters.Add(transferId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetEntryInfo", ""));
                try
                {
                    // The in-memory start call receives the raw id through the parameters list.
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo> task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetEntryInfo", parameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "GetEntryInfo", ""));
                try
                {
                    // The HTTP start call uses the encoded id through the bound URI.
                    Task<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>(baseUri.BindByName(Uri, bindValues), "GET");
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }

        /// <summary>
        /// ETag-conditional read of a single entry. It always goes over HTTP, so only the encoded
        /// id in bindValues reaches the request.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo> CachedGetEntryInfo(string transferId, string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));

            List<object> parameters = new List<object>();
            parameters.Add(transferId);
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetEntryInfo", ""));
            try
            {
                // The known ETag travels with the GET, and the base helper wraps the entry in
                // CachedResponse.
                return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
            }
            finally
            {
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of CachedGetEntryInfo. Its mark closes through the continuation or, if the
        /// start throws, in the catch.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>> StartCachedGetEntryInfo(string transferId, string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));

            List<object> parameters = new List<object>();
            parameters.Add(transferId);
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetEntryInfo", ""));
            try
            {
                // The request is bound from the encoded id, and the caller's ETag is passed
                // unchanged.
                Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueEntryInfo>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            catch
            {
                performanceLogger.EndMark(tag);
                throw;
            }
        }


        /// <summary>
        /// Cancels one transfer. Over HTTP it sends DELETE to "entries/{transferid}", the same path
        /// GetEntryInfo reads with GET.
        /// </summary>
        public void CancelTransfer(string transferId)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            // The id is encoded for the path exactly as in GetEntryInfo, so both operations
            // address the same resource for a given id.
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));
            List<object> parameters = new List<object>();
            parameters.Add(transferId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelTransfer", ""));
                try
                {
                    // The non-generic in-memory call passes the raw id and expects no result.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelTransfer", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelTransfer", ""));
                try
                {
                    // Sends DELETE with no body, so the id travels only in the bound path.
                    ExecuteServiceCall(baseUri.BindByName(Uri, bindValues), "DELETE");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of CancelTransfer. It returns a plain Task that completes when the DELETE or
        /// in-memory call completes.
        /// </summary>
        public Task StartCancelTransfer(string transferId)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));
            List<object> parameters = new List<object>();
            parameters.Add(transferId);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelTransfer", ""));
                try
                {
                    // The in-memory start call receives the raw id as its only positional
                    // argument.
                    Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "CancelTransfer", parameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "CancelTransfer", ""));
                try
                {
                    // The HTTP start call sends DELETE to the encoded entry path.
                    Task task = StartExecuteServiceCall(baseUri.BindByName(Uri, bindValues), "DELETE");
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }

        /// <summary>
        /// Changes a transfer's priority. Over HTTP it POSTs priorityChange as the body to
        /// "entries/{transferid}", while the in-memory call passes the id and the request as two
        /// positional arguments.
        /// </summary>
        public void AdjustTransferPriority(string transferId, Replay.Core.Contracts.Transfer.ChangeTransferPriorityRequest priorityChange)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));
            List<object> parameters = new List<object>();
            // The order must stay the id first and the request second, matching this method's own
            // parameter order, because the in-memory call passes them by position.
            parameters.Add(transferId);
            parameters.Add(priorityChange);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "AdjustTransferPriority", ""));
                try
                {
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "AdjustTransferPriority", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "AdjustTransferPriority", ""));
                try
                {
                    // Here the generic argument is the type of the request body, not a response
                    // type, and no result is read. The id reaches the server only through the
                    // encoded path, not through the body.
                    ExecuteServiceCall<Replay.Core.Contracts.Transfer.ChangeTransferPriorityRequest>(baseUri.BindByName(Uri, bindValues), priorityChange, "POST");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of AdjustTransferPriority. It returns a plain Task even though the HTTP helper
        /// is generic in the body type.
        /// </summary>
        public Task StartAdjustTransferPriority(string transferId, Replay.Core.Contracts.Transfer.ChangeTransferPriorityRequest priorityChange)
        {
            UriTemplate baseUri = new UriTemplate("entries/{transferid}");
            NameValueCollection bindValues = new NameValueCollection();
            bindValues.Add("transferid", ParameterEncoder.Encode(transferId));
            List<object> parameters = new List<object>();
            parameters.Add(transferId);
            parameters.Add(priorityChange);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "AdjustTransferPriority", ""));
                try
                {
                    // The in-memory start call passes the same two-element list, with the id first
                    // and the request second.
                    Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "AdjustTransferPriority", parameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "AdjustTransferPriority", ""));
                try
                {
                    // The start helper is given the body and "POST". Its task is held as a plain
                    // Task because no result is expected.
                    Task task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.ChangeTransferPriorityRequest>(baseUri.BindByName(Uri, bindValues), priorityChange, "POST");
                    // The mark closes when the POST task completes in any state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }


        /// <summary>
        /// Reads the queue service configuration from the "config" template or from the in-memory
        /// method "GetQueueConfiguration".
        /// </summary>
        public Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration GetQueueConfiguration()
        {
            UriTemplate baseUri = new UriTemplate("config");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueConfiguration", ""));
                try
                {
                    // The in-memory call takes no arguments and returns a
                    // TransferQueueServiceConfiguration.
                    return ExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueConfiguration", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueConfiguration", ""));
                try
                {
                    // A GET on the bound "config" path returns the same configuration type.
                    return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>(baseUri.BindByName(Uri, bindValues), "GET");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of GetQueueConfiguration. The mark stays open until the task completes.
        /// </summary>
        public Task<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration> StartGetQueueConfiguration()
        {
            UriTemplate baseUri = new UriTemplate("config");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueConfiguration", ""));
                try
                {
                    Task<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration> task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueConfiguration", parameters);
                    // The continuation closes the mark on any outcome, after the caller may
                    // already have resumed.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "GetQueueConfiguration", ""));
                try
                {
                    Task<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>(baseUri.BindByName(Uri, bindValues), "GET");
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }

        /// <summary>
        /// ETag-conditional configuration read. It always uses HTTP and returns CachedResponse of
        /// the configuration.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration> CachedGetQueueConfiguration(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("config");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueConfiguration", ""));
            try
            {
                // The known ETag is passed after the verb, as in the other Cached reads.
                return ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
            }
            finally
            {
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of the cached configuration read. It has no in-memory branch.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>> StartCachedGetQueueConfiguration(string knownETag)
        {
            UriTemplate baseUri = new UriTemplate("config");

            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "GetQueueConfiguration", ""));
            try
            {
                // The task result is CachedResponse of the configuration, built by the base helper
                // from the "config" GET.
                Task<CachedResponse<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>> task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>(baseUri.BindByName(Uri, bindValues), "GET", knownETag);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            catch
            {
                performanceLogger.EndMark(tag);
                throw;
            }
        }


        /// <summary>
        /// Writes the queue configuration. Over HTTP it POSTs config to "config", the same path
        /// GetQueueConfiguration reads with GET, so the verb alone separates reading from writing.
        /// </summary>
        public void SetQueueConfiguration(Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration config)
        {
            UriTemplate baseUri = new UriTemplate("config");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            // The configuration is the in-memory call's only positional argument. There is no path
            // variable, so bindValues stays empty.
            parameters.Add(config);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "SetQueueConfiguration", ""));
                try
                {
                    // The non-generic in-memory call passes config and expects no result.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "SetQueueConfiguration", parameters);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "SetQueueConfiguration", ""));
                try
                {
                    // The configuration object goes to the helper as the request body, with the
                    // generic argument naming its type. No response is read.
                    ExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>(baseUri.BindByName(Uri, bindValues), config, "POST");
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
        }

        /// <summary>
        /// Task form of SetQueueConfiguration. It returns a plain Task.
        /// </summary>
        public Task StartSetQueueConfiguration(Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration config)
        {
            UriTemplate baseUri = new UriTemplate("config");
            NameValueCollection bindValues = new NameValueCollection();
            List<object> parameters = new List<object>();
            parameters.Add(config);
            
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement", "SetQueueConfiguration", ""));
                try
                {
                    // The in-memory start call receives config as the single positional argument.
                    Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferQueueManagement", "SetQueueConfiguration", parameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", string.Format("{0}.{1}({2})", "Replay.Core.Contracts.Transfer.ITransferQueueManagement",  "SetQueueConfiguration", ""));
                try
                {
                    // The POST is started with config as the body, and the returned task is held
                    // as a plain Task.
                    Task task = StartExecuteServiceCall<Replay.Core.Contracts.Transfer.TransferQueueServiceConfiguration>(baseUri.BindByName(Uri, bindValues), config, "POST");
                    // The mark closes when the POST task completes in any way. The catch below
                    // handles only failures that occur before the task exists.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                catch
                {
                    performanceLogger.EndMark(tag);
                    throw;
                }
            }
        }
        #endregion
    }


}

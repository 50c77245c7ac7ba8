/*
 * Calls a network scanning service either directly in process or over HTTP, chosen per call by the
 * DoInMemoryCalls flag set at construction. Each of the six service operations has a blocking
 * method and a Start-prefixed method that returns a Task. The scan and cached-result reads also
 * have ETag-aware Cached variants, which have no in-process branch. Each operation keeps its
 * arguments twice: encoded in a NameValueCollection that UriTemplate.BindByName uses, and raw in a
 * positional list for the in-process call. Each call sits between a WebPerformanceLogger StartMark
 * and EndMark that share one tag, and the async variants close the mark in a task continuation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using Replay.Common.Contracts.NetworkScanner;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// The core client of Core.NetworkScanner subproject.
    /// </summary>
    public class NetworkScannerManagementCoreClient : ClientBase, INetworkScannerManagementCoreClient, Replay.Agent.Client.INetworkScannerManagementAgentClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkScannerManagementCoreClient"/> class.
        /// </summary>
        /// <param name="clientProxy">The client proxy.</param>
        /// <param name="uri">The URI.</param>
        /// <param name="doInMemoryCalls">True to execute calls directly on in-memory service instance; otherwise, calls will be executed via HTTP (but still on the local machine).</param>
        /// <param name="includeTimestampIntoRequest">
        /// True to include the timestamp extension parameter into the request url to disable server-side caching entirely; otherwise, false, to use server-side caching where possible (but still disabled when locally cached copy is still valid).<br />
        /// Default value is <code>false</code> for backward-compatibility. It's always recommended to use forced caching (<code>false</code> value).
        /// </param>
        internal NetworkScannerManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) :
            base(clientProxy, new Uri(uri, "networkScanner/"))
        {
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Resets the connections (actually only deletes the locally cached files).
        /// </summary>
        public void ResetConnection() { ResetConnection(Uri); }

        /// <summary>
        /// Scans the network.
        /// </summary>
        public ComputerInfoCollection ScanNetwork()
        {
            // The template is bound only on the HTTP path. The in-process path picks the operation
            // by contract interface name and method name instead.
            var uriTemplate = new UriTemplate("scanNetwork");
            // scanNetwork has no placeholders, so the collection stays empty and binding yields
            // the base address followed by scanNetwork.
            var parameters = new NameValueCollection();
            // Positional argument list for the in-process call; it is empty because the operation
            // takes no arguments.
            var parameterValues = new List<object>();
            
            // Checked on every call. Both branches return a ComputerInfoCollection, so callers get
            // the same type whichever path runs.
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                // A new GUID is created only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets string.Empty and no
                // GUID is made. The same value must reach EndMark to pair with this mark.
                string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract method, so timings from the in-process and HTTP
                // branches are recorded under one name.
                logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.ScanNetwork()");
                
                // The interface name and method name select the service method, and
                // parameterValues supplies its arguments in order.
                var result = ExecuteInMemoryServiceCall<ComputerInfoCollection>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "ScanNetwork", parameterValues);
                
                // Closes the mark opened above, using the same requestId, after the call has
                // returned its result.
                logger.EndMark(requestId);
                // Returning here keeps the HTTP branch below from also running for the same
                // request.
                return result;
            }

            // HTTP branch, reached only when DoInMemoryCalls is false. It opens its own mark under
            // the same label.
            var logger2 = WebPerformanceLogger.Current;
            string requestId2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger2.StartMark(requestId2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.ScanNetwork()");
            
            // BindByName joins the base Uri and the template, so a base ending in networkScanner/
            // gives .../networkScanner/scanNetwork, which is requested with GET.
            var result2 = ExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            
            logger2.EndMark(requestId2);
            return result2;
        }

        /// <summary>
        /// Starts execution of the corresponding service call asynchronously.
        /// </summary>
        public Task<ComputerInfoCollection> StartScanNetwork()
        {
            // Same URI and argument setup as ScanNetwork; only the execution is asynchronous.
            var uriTemplate = new UriTemplate("scanNetwork");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark opens at call time, so the recorded interval covers the whole
                // asynchronous operation, not just the creation of the task.
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.ScanNetwork()");
                
                var task = StartExecuteInMemoryServiceCall<ComputerInfoCollection>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "ScanNetwork", parameterValues);
                // A ContinueWith with default options runs whether the task completes, faults or
                // is cancelled, so the mark is always closed. The method returns the original
                // task, not the continuation, so callers see the service result and any exception
                // directly.
                task.ContinueWith((Task<ComputerInfoCollection> t) => performanceLogger.EndMark(tag));
                return task;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // HTTP counterpart of the branch above, logged under the same label.
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.ScanNetwork()");
            
            var task2 = StartExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            // Same continuation pattern: the mark closes when the GET request task ends, and the
            // request task itself is returned.
            task2.ContinueWith((Task<ComputerInfoCollection> t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Cached call of Scans the network.
        /// </summary>
        /// <param name="knownETag">Known server's ETag for the cached resource (empty if not known).</param>
        /// <returns>
        /// New resource if server's ETag doesn't match the specified ETag; otherwise, not modified information.
        /// </returns>
        public CachedResponse<ComputerInfoCollection> CachedScanNetwork(string knownETag)
        {
            // This method has no in-process branch and sends an HTTP GET whatever DoInMemoryCalls
            // holds.
            var uriTemplate = new UriTemplate("scanNetwork");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();

            var logger = WebPerformanceLogger.Current;
            string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // Uses the same label as ScanNetwork, so cached and uncached scans share one timing
            // name.
            logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.ScanNetwork()");
            
            // Passing knownETag selects the overload that returns a CachedResponse wrapper instead
            // of the bare collection, so the caller can tell a fresh result from a not-modified
            // reply.
            var result = ExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            
            logger.EndMark(requestId);
            return result;
        }

        /// <summary>
        /// Starts cached call of Scans the network asynchronously.
        /// </summary>
        /// <param name="knownETag">Known server's ETag for the cached resource (empty if not known).</param>
        /// <returns>
        /// New resource if server's ETag doesn't match the specified ETag; otherwise, not modified information.
        /// </returns>
        public Task<CachedResponse<ComputerInfoCollection>> StartCachedScanNetwork(string knownETag)
        {
            var uriTemplate = new UriTemplate("scanNetwork");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.ScanNetwork()");
            
            // The task carries a CachedResponse, so the continuation below declares a different
            // parameter type than the one in StartScanNetwork.
            var task = StartExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // Closes the mark once the conditional request finishes; the caller still gets the
            // request task itself.
            task.ContinueWith((Task<CachedResponse<ComputerInfoCollection>> t) => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Gets the name of the host by specified IP address.
        /// </summary>
        /// <param name="address">The IP address.</param>
        /// <returns>
        /// Host name.
        /// </returns>
        public string GetHostNameByIpAddress(string address)
        {
            // {address} is a path placeholder filled by name from the collection below, so the key
            // there must match the placeholder name exactly.
            var uriTemplate = new UriTemplate("getHostNameByIpAddress/{address}");
            // The URI gets the value passed through ParameterEncoder.Encode, while the in-process
            // list below keeps the raw address. Each path gets its argument in the form it uses.
            var parameters = new NameValueCollection {{ "address", ParameterEncoder.Encode(address) }};
            // One positional argument, matching the single parameter of the contract method.
            var parameterValues = new List<object> { address };
            
            // Same branch choice as ScanNetwork. Here the in-process call receives the raw string,
            // not the encoded one.
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetHostNameByIpAddress()");
                
                // The method name string must match the contract method exactly, because it is the
                // only thing that selects the in-process target.
                var result = ExecuteInMemoryServiceCall<String>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "GetHostNameByIpAddress", parameterValues);
                
                logger.EndMark(requestId);
                return result;
            }

            var logger2 = WebPerformanceLogger.Current;
            string requestId2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger2.StartMark(requestId2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetHostNameByIpAddress()");
            
            // Sent as POST, with the encoded address as the last path segment and no request body
            // built here. This differs from the GET used by the scanning operations.
            var result2 = ExecuteServiceCall<String>(uriTemplate.BindByName(Uri, parameters), "POST");
            
            logger2.EndMark(requestId2);
            return result2;
        }

        /// <summary>
        /// Starts execution of the corresponding service call asynchronously.
        /// </summary>
        /// <param name="address">The IP address.</param>
        public Task<string> StartGetHostNameByIpAddress(string address)
        {
            var uriTemplate = new UriTemplate("getHostNameByIpAddress/{address}");
            // The same encoded value and raw value pairing as GetHostNameByIpAddress, because this
            // async variant must bind an identical URI.
            var parameters = new NameValueCollection {{ "address", ParameterEncoder.Encode(address) }};
            var parameterValues = new List<object> { address };
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark opens before the task is created, so the timing includes the whole
                // lookup.
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetHostNameByIpAddress()");
                
                var task = StartExecuteInMemoryServiceCall<String>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "GetHostNameByIpAddress", parameterValues);
                // Ends the mark on any task outcome; the returned task is the lookup, not this
                // continuation.
                task.ContinueWith((Task<String> t) => performanceLogger.EndMark(tag));
                return task;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetHostNameByIpAddress()");
            
            // POST with the same bound path as the blocking variant; only the wait differs.
            var task2 = StartExecuteServiceCall<String>(uriTemplate.BindByName(Uri, parameters), "POST");
            // The closure captures performanceLogger2 and tag2, so the mark closes on the logger
            // that was current when the call started.
            task2.ContinueWith((Task<String> t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Gets the IP address by host name.
        /// </summary>
        /// <param name="hostName">Host name to get it's IP address.</param>
        /// <returns>
        /// IP address.
        /// </returns>
        public string GetIpAddressByHostName(string hostName)
        {
            // {hostName} is filled by name from the collection below, so the collection key must
            // read hostName.
            var uriTemplate = new UriTemplate("getIpAddressByHostName/{hostName}");
            // The host name is encoded for the path segment. The raw value goes to the in-process
            // call.
            var parameters = new NameValueCollection {{ "hostName", ParameterEncoder.Encode(hostName) }};
            var parameterValues = new List<object> { hostName };
            
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetIpAddressByHostName()");
                
                // Executes GetIpAddressByHostName on the in-process service, passing the raw
                // hostName as its only argument.
                var result = ExecuteInMemoryServiceCall<String>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "GetIpAddressByHostName", parameterValues);
                
                logger.EndMark(requestId);
                return result;
            }

            var logger2 = WebPerformanceLogger.Current;
            string requestId2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger2.StartMark(requestId2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetIpAddressByHostName()");
            
            // POST, like the reverse lookup, with the encoded host name as the final path segment.
            var result2 = ExecuteServiceCall<String>(uriTemplate.BindByName(Uri, parameters), "POST");
            
            logger2.EndMark(requestId2);
            return result2;
        }

        /// <summary>
        /// Starts execution of the corresponding service call asynchronously.
        /// </summary>
        /// <param name="hostName">Host name to get it's IP address.</param>
        public Task<string> StartGetIpAddressByHostName(string hostName)
        {
            var uriTemplate = new UriTemplate("getIpAddressByHostName/{hostName}");
            // Same encoded and raw parameter pair as GetIpAddressByHostName.
            var parameters = new NameValueCollection {{ "hostName", ParameterEncoder.Encode(hostName) }};
            var parameterValues = new List<object> { hostName };
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetIpAddressByHostName()");
                
                var task = StartExecuteInMemoryServiceCall<String>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "GetIpAddressByHostName", parameterValues);
                // Closes the mark whether the lookup succeeds, faults or is cancelled; callers
                // await the original task.
                task.ContinueWith((Task<String> t) => performanceLogger.EndMark(tag));
                return task;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetIpAddressByHostName()");
            
            var task2 = StartExecuteServiceCall<String>(uriTemplate.BindByName(Uri, parameters), "POST");
            // Same continuation pattern on the HTTP path, keeping the mark paired with its own
            // tag2.
            task2.ContinueWith((Task<String> t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Gets the cached result of network scanning (if caching is in progress).
        /// </summary>
        public ComputerInfoCollection GetCachedNetworkScanningResult()
        {
            // Fixed template with no placeholders, so the bound URI is the base address followed
            // by getCachedNetworkScanningResult.
            var uriTemplate = new UriTemplate("getCachedNetworkScanningResult");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();
            
            // Same per-call branch as the other operations. Both paths return a
            // ComputerInfoCollection.
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetCachedNetworkScanningResult()");
                
                // Runs GetCachedNetworkScanningResult in process with an empty argument list.
                var result = ExecuteInMemoryServiceCall<ComputerInfoCollection>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "GetCachedNetworkScanningResult", parameterValues);
                
                logger.EndMark(requestId);
                return result;
            }

            var logger2 = WebPerformanceLogger.Current;
            string requestId2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger2.StartMark(requestId2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetCachedNetworkScanningResult()");
            
            // Fetched with GET, the same verb as ScanNetwork.
            var result2 = ExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            
            logger2.EndMark(requestId2);
            return result2;
        }

        /// <summary>
        /// Starts execution of the corresponding service call asynchronously.
        /// </summary>
        public Task<ComputerInfoCollection> StartGetCachedNetworkScanningResult()
        {
            var uriTemplate = new UriTemplate("getCachedNetworkScanningResult");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetCachedNetworkScanningResult()");
                
                // Starts the in-process call as a task; the mark opened above stays open until the
                // continuation runs.
                var task = StartExecuteInMemoryServiceCall<ComputerInfoCollection>("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "GetCachedNetworkScanningResult", parameterValues);
                // The continuation only ends the timing mark. The returned task is the in-process
                // call itself.
                task.ContinueWith((Task<ComputerInfoCollection> t) => performanceLogger.EndMark(tag));
                return task;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetCachedNetworkScanningResult()");
            
            // HTTP task for the same resource; the mark is closed by the continuation below.
            var task2 = StartExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
            task2.ContinueWith((Task<ComputerInfoCollection> t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Cached call of Gets the cached result of network scanning (if caching is in progress).
        /// </summary>
        /// <param name="knownETag">Known server's ETag for the cached resource (empty if not known).</param>
        /// <returns>
        /// New resource if server's ETag doesn't match the specified ETag; otherwise, not modified information.
        /// </returns>
        public CachedResponse<ComputerInfoCollection> CachedGetCachedNetworkScanningResult(string knownETag)
        {
            // Like CachedScanNetwork, this variant has no in-process branch, so it uses HTTP even
            // when DoInMemoryCalls is true.
            var uriTemplate = new UriTemplate("getCachedNetworkScanningResult");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();

            var logger = WebPerformanceLogger.Current;
            string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetCachedNetworkScanningResult()");
            
            // The ETag overload wraps the reply in a CachedResponse, so a match with knownETag is
            // reported without a new collection being returned.
            var result = ExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            
            logger.EndMark(requestId);
            return result;
        }

        /// <summary>
        /// Starts cached call of Gets the cached result of network scanning (if caching is in progress) asynchronously.
        /// </summary>
        /// <param name="knownETag">Known server's ETag for the cached resource (empty if not known).</param>
        /// <returns>
        /// New resource if server's ETag doesn't match the specified ETag; otherwise, not modified information.
        /// </returns>
        public Task<CachedResponse<ComputerInfoCollection>> StartCachedGetCachedNetworkScanningResult(string knownETag)
        {
            var uriTemplate = new UriTemplate("getCachedNetworkScanningResult");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.GetCachedNetworkScanningResult()");
            
            // Starts the conditional GET; its task type is CachedResponse-wrapped, which sets the
            // continuation's parameter type.
            var task = StartExecuteServiceCall<ComputerInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // Ends the timing mark when the conditional request finishes, in any outcome.
            task.ContinueWith((Task<CachedResponse<ComputerInfoCollection>> t) => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Starts caching the network scanning.
        /// </summary>
        public void StartCaching()
        {
            // startCaching has no placeholders and no arguments, so both collections stay empty.
            var uriTemplate = new UriTemplate("startCaching");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StartCaching()");
                
                // Non-generic overload: the operation returns nothing, so no result is read back.
                ExecuteInMemoryServiceCall("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "StartCaching", parameterValues);
                
                logger.EndMark(requestId);
                // Needed because the method returns void: without it, execution would fall through
                // and send the HTTP request as well.
                return;
            }

            var logger2 = WebPerformanceLogger.Current;
            string requestId2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger2.StartMark(requestId2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StartCaching()");
            
            // Issued as GET, the same verb as the read operations, even though the call starts a
            // server-side process.
            ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
            
            logger2.EndMark(requestId2);
        }

        /// <summary>
        /// Starts execution of the corresponding service call asynchronously.
        /// </summary>
        public Task StartStartCaching()
        {
            var uriTemplate = new UriTemplate("startCaching");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StartCaching()");
                
                // The non-generic StartExecuteInMemoryServiceCall returns a plain Task, because
                // there is no value to carry.
                var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "StartCaching", parameterValues);
                // Closes the mark when the task finishes; callers await the original task to learn
                // whether caching started or failed.
                task.ContinueWith((Task t) => performanceLogger.EndMark(tag));
                return task;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StartCaching()");
            
            // HTTP counterpart; the plain Task completes when the GET request ends.
            var task2 = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
            task2.ContinueWith((Task t) => performanceLogger2.EndMark(tag2));
            return task2;
        }

        /// <summary>
        /// Stops network scanning caching.
        /// </summary>
        public void StopCaching()
        {
            // stopCaching is bound like startCaching: no placeholders and no arguments.
            var uriTemplate = new UriTemplate("stopCaching");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string requestId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(requestId, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StopCaching()");
                
                // In-process call with no result, the mirror of StartCaching.
                ExecuteInMemoryServiceCall("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "StopCaching", parameterValues);
                
                logger.EndMark(requestId);
                // Ends the method early so the HTTP branch does not run after the in-process call.
                return;
            }

            var logger2 = WebPerformanceLogger.Current;
            string requestId2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger2.StartMark(requestId2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StopCaching()");
            
            // GET to stopCaching under the base address; nothing is read from the reply.
            ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
            
            logger2.EndMark(requestId2);
        }

        /// <summary>
        /// Starts execution of the corresponding service call asynchronously.
        /// </summary>
        public Task StartStopCaching()
        {
            var uriTemplate = new UriTemplate("stopCaching");
            var parameters = new NameValueCollection();
            var parameterValues = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StopCaching()");
                
                // Starts the in-process StopCaching call as a plain Task.
                var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement", "StopCaching", parameterValues);
                // Ends the mark on any outcome while the caller keeps the original task.
                task.ContinueWith((Task t) => performanceLogger.EndMark(tag));
                return task;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Common.Contracts.NetworkScanner.INetworkScannerManagement.StopCaching()");
            
            var task2 = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
            // Closes the HTTP path's mark with its own tag2, so concurrent calls that each got a
            // GUID keep separate, correctly paired marks.
            task2.ContinueWith((Task t) => performanceLogger2.EndMark(tag2));
            return task2;
        }
    }
}

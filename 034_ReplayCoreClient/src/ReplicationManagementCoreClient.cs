/*
 * Exposes the replication-management service operations to callers, dispatching each one either to
 * an in-process service implementation or over HTTP, depending on a flag fixed at construction.
 * Every operation first builds a relative URI template, an encoded parameter collection for the
 * HTTP route and a raw argument list for the in-process route, then wraps the chosen call in a
 * StartMark/EndMark pair on the current WebPerformanceLogger. Synchronous methods close the mark
 * after the result returns. The Start methods close it from a task continuation. The Cached
 * methods always go over HTTP and pass a known ETag along with the request.
 */
namespace Replay.Core.Client
{
    using global::System.Collections.Generic;
    using global::System.Collections.Specialized;
    using global::System.Threading.Tasks;
    using global::WCFClientBase;
    using Replay.Profiling;

    public partial class ReplicationManagementCoreClient : ClientBase, IReplicationManagementCoreClient
    {
        /// <summary>
        /// Resolves "replication/" against the supplied URI with standard relative-URI rules before
        /// handing it to the base client. A base whose path ends in "/api/" becomes
        /// ".../api/replication/". A base ending in "/api" without the slash drops "api" and
        /// becomes ".../replication/". The trailing slash on "replication/" keeps later templates
        /// such as "cores/" nested beneath it.
        /// </summary>
        internal ReplicationManagementCoreClient(IClientAuthentication clientProxy,
            global::System.Uri uri,
            bool doInMemoryCalls,
            bool includeTimestampIntoRequest)
            : base(clientProxy, new global::System.Uri(uri, "replication/"))
        {
            // Read at the start of every non-cached operation, so one instance always takes the
            // same route, in-process or HTTP, for its whole life.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Resets the connection.
        /// </summary>
        public void ResetConnection()
        {
            // Hands the base overload the Uri property this client currently exposes, so the reset
            // targets the same endpoint the operations bind their templates against.
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Fetches the remote-core status list. forceRefresh is a string, not a bool, because it is
        /// carried verbatim as a query value on the HTTP route and as a raw argument on the
        /// in-process route.
        /// </summary>
        public global::Replay.Core.Contracts.Replication.Status.RemoteCores GetRemoteCores(string forceRefresh)
        {
            // Binding fills the query placeholder from the parameters collection. A forceRefresh
            // of "true" yields "cores/?forceRefresh=true" under the client's base Uri.
            var uriTemplate = new global::System.UriTemplate("cores/?forceRefresh={forceRefresh}");
            var parameters = new NameValueCollection();
            // The HTTP route sees only this encoded value. The args list below keeps the unencoded
            // original, so the two routes receive the value in different forms.
            parameters.Add("forceRefresh", ParameterEncoder.Encode(forceRefresh));
            var args = new List<object>();
            // args holds the operation's inputs in declaration order for the in-process dispatch.
            // The HTTP branch ignores it.
            args.Add(forceRefresh);
            // Each branch sits in its own block so both can declare performanceLogger, tag and
            // result under the same names.
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID string is created only when the current logger is a
                // WebPerformanceLoggerImplementation. This gives each call its own key for pairing
                // StartMark with its EndMark when calls overlap. Other logger types get
                // string.Empty and no GUID is generated.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                // The label is the contract method name. All four GetRemoteCores variants pass the
                // same label, so their timings share one name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCores()");
                // In-process dispatch identifies the target by contract interface name and
                // operation name as plain strings. Renaming the contract or the operation without
                // updating these strings breaks only this route.
                var result = (global::Replay.Core.Contracts.Replication.Status.RemoteCores)base.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.Status.RemoteCores>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteCores", args);
                // Runs only after the call has returned, so the mark spans the whole in-process
                // call.
                performanceLogger.EndMark(tag);
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCores()");
                // Sends a GET to the bound URI and deserializes the response as RemoteCores.
                var result = base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.Status.RemoteCores>(uriTemplate.BindByName(base.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous form of GetRemoteCores. It makes the same routing choice but returns the
        /// pending task instead of blocking.
        /// </summary>
        public Task<global::Replay.Core.Contracts.Replication.Status.RemoteCores> StartGetRemoteCores(string forceRefresh)
        {
            var uriTemplate = new global::System.UriTemplate("cores/?forceRefresh={forceRefresh}");
            var parameters = new NameValueCollection();
            parameters.Add("forceRefresh", ParameterEncoder.Encode(forceRefresh));
            var args = new List<object>();
            args.Add(forceRefresh);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCores()");
                var result = base.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.Status.RemoteCores>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteCores", args);
                // ContinueWith with default options runs the EndMark whether the task succeeds,
                // faults or is cancelled. The method returns the original task, not the
                // continuation, so callers observe the call's own result or exception.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCores()");
                var result = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.Status.RemoteCores>(uriTemplate.BindByName(base.Uri, parameters), "GET");
                // Same completion-time EndMark as the in-process branch. The mark measures until
                // the HTTP response task finishes, not until this method returns.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Always uses HTTP because DoInMemoryCalls is never consulted, and returns a
        /// CachedResponse wrapper instead of the bare RemoteCores. The args list is built here as
        /// in the other methods but no call receives it.
        /// </summary>
        public CachedResponse<global::Replay.Core.Contracts.Replication.Status.RemoteCores> CachedGetRemoteCores(string forceRefresh, string knownETag)
        {
            var uriTemplate = new global::System.UriTemplate("cores/?forceRefresh={forceRefresh}");
            var parameters = new NameValueCollection();
            parameters.Add("forceRefresh", ParameterEncoder.Encode(forceRefresh));
            var args = new List<object>();
            args.Add(forceRefresh);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCores()");
            // The three-argument overload forwards knownETag with the GET. Interpreting a match
            // and filling the CachedResponse is left to the base class.
            var result = base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.Status.RemoteCores>(uriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Asynchronous form of CachedGetRemoteCores. Like it, this method is HTTP-only and
        /// forwards knownETag.
        /// </summary>
        public Task<CachedResponse<global::Replay.Core.Contracts.Replication.Status.RemoteCores>> StartCachedGetRemoteCores(string forceRefresh, string knownETag)
        {
            var uriTemplate = new global::System.UriTemplate("cores/?forceRefresh={forceRefresh}");
            var parameters = new NameValueCollection();
            parameters.Add("forceRefresh", ParameterEncoder.Encode(forceRefresh));
            var args = new List<object>();
            args.Add(forceRefresh);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCores()");
            var result = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.Status.RemoteCores>(uriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            // EndMark is deferred until the HTTP task completes, matching the other Start methods.
            result.ContinueWith(t => performanceLogger.EndMark(tag));
            return result;
        }

        /// <summary>
        /// Sends the descriptor as the PUT body and returns the id of the matching server.
        /// parameters stays empty because the template has no variables.
        /// </summary>
        public global::System.Guid GetCoreIdByDescriptor(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
        {
            var uriTemplate = new global::System.UriTemplate("cores/descriptor");
            var parameters = new NameValueCollection();
            var args = new List<object>();
            // The descriptor travels two ways: as the single in-process argument here, or as the
            // PUT body on the HTTP route. It never appears in the URI.
            args.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByDescriptor()");
                // The in-process route looks up "GetCoreIdByDescriptor" by name on the
                // replication-management contract and returns its Guid.
                var result = (global::System.Guid)base.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetCoreIdByDescriptor", args);
                performanceLogger.EndMark(tag);
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByDescriptor()");
                // The two generic arguments are the response type (Guid) and the request-body type
                // (RemoteCoreDescriptor). The overload takes the body before the HTTP verb.
                var result = base.ExecuteServiceCall<global::System.Guid, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(uriTemplate.BindByName(base.Uri, parameters), descriptor, "PUT");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous form of GetCoreIdByDescriptor. It uses the same "cores/descriptor" path,
        /// PUT body and contract operation name.
        /// </summary>
        public Task<global::System.Guid> StartGetCoreIdByDescriptor(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
        {
            var uriTemplate = new global::System.UriTemplate("cores/descriptor");
            var parameters = new NameValueCollection();
            var args = new List<object>();
            args.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByDescriptor()");
                var result = base.StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetCoreIdByDescriptor", args);
                // EndMark is attached as a completion continuation, so it fires only once the
                // in-process task finishes.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByDescriptor()");
                var result = base.StartExecuteServiceCall<global::System.Guid, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(uriTemplate.BindByName(base.Uri, parameters), descriptor, "PUT");
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Same request shape as GetCoreIdByDescriptor: the descriptor is a PUT body with no
        /// template variables. The differences are the "cores/verify/demand" path and the contract
        /// operation name, and it also yields a Guid.
        /// </summary>
        public global::System.Guid VerifyCorePairingAbilityByDemand(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
        {
            var uriTemplate = new global::System.UriTemplate("cores/verify/demand");
            var parameters = new NameValueCollection();
            var args = new List<object>();
            args.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByDemand()");
                // The operation name here must match the contract method exactly, since dispatch
                // is by string.
                var result = (global::System.Guid)base.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyCorePairingAbilityByDemand", args);
                performanceLogger.EndMark(tag);
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByDemand()");
                // The bound URI is just "cores/verify/demand" under the base because the empty
                // parameters collection supplies no values.
                var result = base.ExecuteServiceCall<global::System.Guid, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(uriTemplate.BindByName(base.Uri, parameters), descriptor, "PUT");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous form of VerifyCorePairingAbilityByDemand, with the same path, body and
        /// operation name.
        /// </summary>
        public Task<global::System.Guid> StartVerifyCorePairingAbilityByDemand(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
        {
            var uriTemplate = new global::System.UriTemplate("cores/verify/demand");
            var parameters = new NameValueCollection();
            var args = new List<object>();
            args.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByDemand()");
                var result = base.StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyCorePairingAbilityByDemand", args);
                // The returned task is the in-process call itself. EndMark runs separately on
                // completion.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByDemand()");
                var result = base.StartExecuteServiceCall<global::System.Guid, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(uriTemplate.BindByName(base.Uri, parameters), descriptor, "PUT");
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Unlike the demand variant, the input is a host URI string placed in the request path
        /// rather than a descriptor body.
        /// </summary>
        public global::System.Guid VerifyCorePairingAbilityByRequest(string hostUri)
        {
            // The placeholder is a path segment, not a query value. Binding puts the encoded
            // hostUri directly after "cores/verify/request/".
            var uriTemplate = new global::System.UriTemplate("cores/verify/request/{hostUri}");
            var parameters = new NameValueCollection();
            // Encoding happens before binding, so the template receives the encoded text and the
            // server sees that encoded form in the path.
            parameters.Add("hostUri", ParameterEncoder.Encode(hostUri));
            var args = new List<object>();
            args.Add(hostUri);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByRequest()");
                var result = (global::System.Guid)base.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyCorePairingAbilityByRequest", args);
                performanceLogger.EndMark(tag);
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByRequest()");
                // This overload of ExecuteServiceCall sends a PUT with no request body. The only
                // input is the hostUri segment in the URI.
                var result = base.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(base.Uri, parameters), "PUT");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous form of VerifyCorePairingAbilityByRequest. It uses the same path-bound
        /// hostUri and PUT without a body.
        /// </summary>
        public Task<global::System.Guid> StartVerifyCorePairingAbilityByRequest(string hostUri)
        {
            var uriTemplate = new global::System.UriTemplate("cores/verify/request/{hostUri}");
            var parameters = new NameValueCollection();
            parameters.Add("hostUri", ParameterEncoder.Encode(hostUri));
            var args = new List<object>();
            args.Add(hostUri);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByRequest()");
                // The in-process route receives the raw hostUri through args, not the encoded form
                // used in the HTTP path.
                var result = base.StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyCorePairingAbilityByRequest", args);
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyCorePairingAbilityByRequest()");
                // The mark stays open until this PUT task completes. The continuation below closes
                // it.
                var result = base.StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(base.Uri, parameters), "PUT");
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Sends the descriptor as a PUT body to "cores/slave/masters" and returns the collection
        /// of summary entries the service reports for it.
        /// </summary>
        public global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection GetRemoteMasterCoresForDemand(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
        {
            var uriTemplate = new global::System.UriTemplate("cores/slave/masters");
            var parameters = new NameValueCollection();
            var args = new List<object>();
            args.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteMasterCoresForDemand()");
                // The result type passed to the in-process call is the same collection type the
                // HTTP branch deserializes, so both routes return one shape.
                var result = (global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection)base.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteMasterCoresForDemand", args);
                performanceLogger.EndMark(tag);
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteMasterCoresForDemand()");
                // Same two-type-parameter overload as the descriptor lookups: the response is the
                // collection and the body is the descriptor.
                var result = base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(uriTemplate.BindByName(base.Uri, parameters), descriptor, "PUT");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous form of GetRemoteMasterCoresForDemand, with the same template, body and
        /// operation name.
        /// </summary>
        public Task<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection> StartGetRemoteMasterCoresForDemand(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
        {
            var uriTemplate = new global::System.UriTemplate("cores/slave/masters");
            var parameters = new NameValueCollection();
            var args = new List<object>();
            args.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteMasterCoresForDemand()");
                var result = base.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteMasterCoresForDemand", args);
                // Like every Start method here, the task is returned as is and EndMark is chained
                // to its completion.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteMasterCoresForDemand()");
                var result = base.StartExecuteServiceCall<global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfoCollection, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(uriTemplate.BindByName(base.Uri, parameters), descriptor, "PUT");
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Looks up a Guid by host URI, which it passes as the single path segment after "cores/".
        /// The HTTP verb is PUT with no body, as in VerifyCorePairingAbilityByRequest.
        /// </summary>
        public global::System.Guid GetCoreIdByUrl(string hostUri)
        {
            // Binding gives "cores/" followed by the encoded hostUri. This single segment sits
            // beside the fixed "cores/descriptor" and "cores/verify/..." paths used by the other
            // operations.
            var uriTemplate = new global::System.UriTemplate("cores/{hostUri}");
            var parameters = new NameValueCollection();
            parameters.Add("hostUri", ParameterEncoder.Encode(hostUri));
            var args = new List<object>();
            args.Add(hostUri);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByUrl()");
                // In-process dispatch passes the raw hostUri to the contract's GetCoreIdByUrl
                // operation.
                var result = (global::System.Guid)base.ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetCoreIdByUrl", args);
                performanceLogger.EndMark(tag);
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByUrl()");
                // No body is sent, so the encoded path segment is the only data the server
                // receives.
                var result = base.ExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(base.Uri, parameters), "PUT");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Asynchronous form of GetCoreIdByUrl, with the same path binding, verb and operation
        /// name.
        /// </summary>
        public Task<global::System.Guid> StartGetCoreIdByUrl(string hostUri)
        {
            var uriTemplate = new global::System.UriTemplate("cores/{hostUri}");
            var parameters = new NameValueCollection();
            parameters.Add("hostUri", ParameterEncoder.Encode(hostUri));
            var args = new List<object>();
            args.Add(hostUri);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByUrl()");
                var result = base.StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetCoreIdByUrl", args);
                // The returned task completes with the in-process result. EndMark is chained
                // separately and does not delay it.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? global::System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetCoreIdByUrl()");
                // The last HTTP route mirrors the synchronous call: a bodiless PUT to the bound
                // "cores/{hostUri}" URI.
                var result = base.StartExecuteServiceCall<global::System.Guid>(uriTemplate.BindByName(base.Uri, parameters), "PUT");
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }
    }
}

/*
 * Exposes the mount-management operations of a core service as typed client calls: starting a
 * mount job, listing mounts for all or one agent, reading mount options, dismounting one volume,
 * all volumes or one agent's volumes, checking file-system compatibility, verifying mountability
 * and listing free local drive letters. Each operation builds a relative URI template under a base
 * URI that ends in "mounts/", fills its variables, and then takes one of two routes chosen by
 * DoInMemoryCalls: an in-memory dispatch by interface and method name with positional arguments,
 * or an HTTP request with GET, POST or DELETE. Every call is wrapped in a profiling mark opened
 * before the request and closed after it, with the blocking forms closing it inline and the Task
 * forms closing it in a continuation. The Cached forms take only the HTTP route and forward a
 * known ETag.
 */
namespace Replay.Core.Client {
    using System;
    using System.Threading.Tasks;
    using System.Collections.Specialized;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Web;
    using Microsoft.Http;
    using Replay;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.Licensing;
    using Replay.Core.Contracts.Mounts;
    using Replay.Core.Contracts.Settings;
    using System.Data.Common;

    /// <summary>
    /// These suppressions cover analysis rules only: the URI casing, the class's coupling to many
    /// contract types, the dispose pattern it inherits from its base class and obsolete attributes
    /// without messages. Removing them changes warnings at build time, not behavior at run time.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="URI")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="The base class defines how to dispose.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1041:ProvideObsoleteAttributeMessage", Justification="All attributes in this class are obsolete. However, no need to inform the user about it.")]
    public class LocalMountManagementCoreClient : WCFClientBase.ClientBase, ILocalMountManagementCoreClient {
        /// <summary>
        /// Internal, so instances are built inside this assembly and handed out through
        /// ILocalMountManagementCoreClient. The four arguments are the authentication proxy, the
        /// service root, the route switch and the timestamp flag.
        /// </summary>
        internal LocalMountManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
                base(clientProxy, new Uri(uri, "mounts/")) {
            // Each method reads this flag on every call to choose between the in-memory dispatch
            // and the HTTP request; the Cached methods do not read it at all.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Stored on the base-class property together with the route switch; no method in this
            // class reads it directly.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;        
        }

        /// <summary>
        /// Passes the already resolved "mounts/" URI to the base overload, so the connection is
        /// reset for this client's own endpoint and not for the bare service root given to the
        /// constructor.
        /// </summary>
        public void ResetConnection() {
            this.ResetConnection(this.Uri);
        }
        /// <summary>
        /// Submits a mount job and returns the string the service gives back. On the in-memory
        /// route the request object is passed as the only positional argument; on the HTTP route it
        /// becomes the POST body sent to the "mounts/" URI itself.
        /// </summary>
        public string StartMount(Replay.Core.Contracts.Mounts.LocalMountJobRequest request) {
            UriTemplate postTemplate = new UriTemplate(string.Empty);
            // Left empty because the empty template has no variables to fill.
            NameValueCollection parameters = new NameValueCollection();
            // The in-memory route matches the service method by name and hands over this list in
            // order, so its order and count must follow the service method's parameters, here a
            // single request.
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(request);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                // A fresh GUID is made only when the current logger is the concrete implementation
                // type; any other logger gets the same fixed key. The key pairs this StartMark
                // with the EndMark below.
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract method, not this client method, so StartMount,
                // StartStartMount and their routes all record under one label.
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.StartMount()");
                // Dispatches by the contract interface's full name and the method name; both
                // strings must match the contract exactly, since nothing here checks them when
                // compiling.
                string response = ExecuteInMemoryServiceCall<string>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "StartMount", inMemoryParameters);
                // Reached only when the call returns normally, so the mark is closed only for
                // calls that complete without an exception.
                logger.EndMark(key);;
                return response;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.StartMount()");
                // The first type argument is the result type and the second the body type, so the
                // request is serialized as the POST body and the string reply is deserialized and
                // returned.
                string response = ExecuteServiceCall<string, Replay.Core.Contracts.Mounts.LocalMountJobRequest>(postTemplate.BindByName(this.Uri, parameters), 
                        request, "POST");
                logger.EndMark(key);;
                return response;
            }
        }
        /// <summary>
        /// Task form of StartMount with the same URI, body and in-memory argument list. The mark is
        /// opened at once, and the task is returned without waiting for it.
        /// </summary>
        public Task<string> StartStartMount(Replay.Core.Contracts.Mounts.LocalMountJobRequest request) {
            UriTemplate postTemplate = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(request);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.StartMount()");
                // Starts the in-memory dispatch and returns its task; the method returns before
                // the service work finishes.
                Task<string> responseTask = StartExecuteInMemoryServiceCall<string>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "StartMount", inMemoryParameters);
                // The continuation has no options, so it runs whether the task finishes, fails or
                // is cancelled, and the mark is closed in all three cases.
                responseTask.ContinueWith(delegate(Task<string> t) {
                    logger.EndMark(key);;
                });
                // The original task is returned, not the continuation, so a caller awaiting it may
                // resume before EndMark has run, and anything thrown inside the continuation never
                // reaches the caller.
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.StartMount()");
                // Same POST as the blocking form: empty template, request as body, string as
                // result, but started without waiting.
                Task<string> responseTask = StartExecuteServiceCall<string, Replay.Core.Contracts.Mounts.LocalMountJobRequest>(postTemplate.BindByName(this.Uri, 
                        parameters), request, "POST");
                // Closes the mark when the HTTP task ends in any state, as on the in-memory route.
                responseTask.ContinueWith(delegate(Task<string> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Lists the mounts through a GET on the "mounts/" URI. The in-memory list stays empty
        /// because the contract method takes no arguments.
        /// </summary>
        public Replay.Core.Contracts.Mounts.LocalMountInfoCollection GetMounts() {
            UriTemplate getTemplate = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            // A true flag skips the network and the URI entirely; the template and parameters
            // built above serve only the HTTP route.
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMounts()");
                Replay.Core.Contracts.Mounts.LocalMountInfoCollection response = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetMounts", inMemoryParameters);
                logger.EndMark(key);;
                return response;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMounts()");
                // GET with no body: the single type argument is the result type, so the reply is
                // deserialized into a LocalMountInfoCollection.
                Replay.Core.Contracts.Mounts.LocalMountInfoCollection response = ExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                logger.EndMark(key);;
                return response;
            }
        }
        /// <summary>
        /// Task form of GetMounts; it opens the mark, starts the call and returns the call's own
        /// task with a continuation attached that closes the mark.
        /// </summary>
        public Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> StartGetMounts() {
            UriTemplate getTemplate = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMounts()");
                Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> responseTask = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetMounts", inMemoryParameters);
                // Runs after the in-memory task ends, whatever its outcome, so the profiling mark
                // cannot stay open on a failed call.
                responseTask.ContinueWith(delegate(Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMounts()");
                // Starts the same GET as the blocking form; the returned task carries the
                // collection once the reply arrives.
                Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> responseTask = StartExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                responseTask.ContinueWith(delegate(Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Same GET as GetMounts but wrapped in a CachedResponse and with an ETag passed in.
        /// DoInMemoryCalls is not consulted, so this method always goes over HTTP even when the
        /// other methods dispatch in memory.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> CachedGetMounts(string knownETag) {
            UriTemplate getTemplate = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            // Opened under the same label as GetMounts, so the profiling data does not tell cached
            // reads from plain ones.
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMounts()");
            // The three-argument overload takes the known ETag after the verb and returns the
            // CachedResponse wrapper instead of the bare collection.
            WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> response = ExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            logger.EndMark(key);;
            return response;
        }
        /// <summary>
        /// Task form of CachedGetMounts. It also takes only the HTTP route and returns the wrapped
        /// result in a task, closing the mark in a continuation.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>> StartCachedGetMounts(string knownETag) {
            UriTemplate getTemplate = new UriTemplate(string.Empty);
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMounts()");
            // The task's result type is CachedResponse of the collection, while the type argument
            // names only the inner collection; the wrapper comes from this overload.
            Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>> responseTask = StartExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            // The delegate's parameter type must match the wrapped task type exactly, or the
            // continuation would not bind to this task.
            responseTask.ContinueWith(delegate(Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>> t) {
                logger.EndMark(key);;
            });
            return responseTask;
        }
        /// <summary>
        /// Lists the mounts of one agent. The id goes into the URI path on the HTTP route and is
        /// passed unchanged on the in-memory route.
        /// </summary>
        public Replay.Core.Contracts.Mounts.LocalMountInfoCollection GetAgentMounts(string agentId) {
            UriTemplate getTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            // The key must equal the template variable name, agentId, for the binding to fill the
            // segment. The value is encoded first, because an id with path characters would
            // otherwise change the URI's shape.
            parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> inMemoryParameters = new List<object>();
            // The in-memory route gets the raw id, not the encoded form, because no URI is built
            // on that route.
            inMemoryParameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAgentMounts()");
                Replay.Core.Contracts.Mounts.LocalMountInfoCollection response = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetAgentMounts", inMemoryParameters);
                logger.EndMark(key);;
                return response;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAgentMounts()");
                // GET with no body; the id travels only in the bound path, and the reply is the
                // agent's mount collection.
                Replay.Core.Contracts.Mounts.LocalMountInfoCollection response = ExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                logger.EndMark(key);;
                return response;
            }
        }
        /// <summary>
        /// Task form of GetAgentMounts with the same template, encoding and raw in-memory argument;
        /// the mark is closed by a continuation on the returned task.
        /// </summary>
        public Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> StartGetAgentMounts(string agentId) {
            UriTemplate getTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAgentMounts()");
                // The method name passed here, GetAgentMounts, selects the contract method; the
                // argument list holds only the raw agentId.
                Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> responseTask = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetAgentMounts", inMemoryParameters);
                responseTask.ContinueWith(delegate(Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAgentMounts()");
                // Starts the same path-bound GET as the blocking form and returns its task before
                // any reply arrives.
                Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> responseTask = StartExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                responseTask.ContinueWith(delegate(Task<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Per-agent read with an ETag. Like the other Cached methods, it always uses HTTP; the
        /// in-memory list is filled but no in-memory call is made.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> CachedGetAgentMounts(string agentId, string knownETag) {
            UriTemplate getTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            // Encoded the same way as in GetAgentMounts, so both methods bind the same URI for the
            // same id.
            parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAgentMounts()");
            // Passes the known ETag along with the GET and returns the CachedResponse wrapper.
            WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection> response = ExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            logger.EndMark(key);;
            return response;
        }
        /// <summary>
        /// Task form of CachedGetAgentMounts: the same URI and ETag, the wrapped result delivered
        /// through a task, and the mark closed when that task ends.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>> StartCachedGetAgentMounts(string agentId, string knownETag) {
            UriTemplate getTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAgentMounts()");
            // Starts the GET with the ETag; the returned task yields the wrapper around the
            // agent's collection.
            Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>> responseTask = StartExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            responseTask.ContinueWith(delegate(Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Mounts.LocalMountInfoCollection>> t) {
                logger.EndMark(key);;
            });
            return responseTask;
        }
        public Replay.Common.Contracts.Mounts.MountOptions GetMountOptions() {
            UriTemplate getTemplate = new UriTemplate("options");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMountOptions()");
                // The contract method takes no arguments, so the empty list is passed as is.
                Replay.Common.Contracts.Mounts.MountOptions response = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Mounts.MountOptions>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetMountOptions", inMemoryParameters);
                logger.EndMark(key);;
                return response;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMountOptions()");
                // GET whose reply is deserialized into MountOptions, a type from the common
                // contracts and not from the core mount contracts.
                Replay.Common.Contracts.Mounts.MountOptions response = ExecuteServiceCall<Replay.Common.Contracts.Mounts.MountOptions>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                logger.EndMark(key);;
                return response;
            }
        }
        /// <summary>
        /// Task form of GetMountOptions; the mark spans the time from the start of the call to the
        /// end of the task.
        /// </summary>
        public Task<Replay.Common.Contracts.Mounts.MountOptions> StartGetMountOptions() {
            UriTemplate getTemplate = new UriTemplate("options");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMountOptions()");
                // Starts the in-memory options read and returns at once with its task.
                Task<Replay.Common.Contracts.Mounts.MountOptions> responseTask = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Mounts.MountOptions>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetMountOptions", inMemoryParameters);
                responseTask.ContinueWith(delegate(Task<Replay.Common.Contracts.Mounts.MountOptions> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMountOptions()");
                // Starts the options GET without waiting; the task carries MountOptions once the
                // reply is read.
                Task<Replay.Common.Contracts.Mounts.MountOptions> responseTask = StartExecuteServiceCall<Replay.Common.Contracts.Mounts.MountOptions>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                responseTask.ContinueWith(delegate(Task<Replay.Common.Contracts.Mounts.MountOptions> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Options read with an ETag, always over HTTP, returning the CachedResponse wrapper.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Common.Contracts.Mounts.MountOptions> CachedGetMountOptions(string knownETag) {
            UriTemplate getTemplate = new UriTemplate("options");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMountOptions()");
            // Same URI as GetMountOptions, plus the known ETag passed after the verb.
            WCFClientBase.CachedResponse<Replay.Common.Contracts.Mounts.MountOptions> response = ExecuteServiceCall<Replay.Common.Contracts.Mounts.MountOptions>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            logger.EndMark(key);;
            return response;
        }
        /// <summary>
        /// Task form of CachedGetMountOptions, returning the wrapped options in a task and closing
        /// the mark in a continuation.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Mounts.MountOptions>> StartCachedGetMountOptions(string knownETag) {
            UriTemplate getTemplate = new UriTemplate("options");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetMountOptions()");
            // Starts the ETag-carrying GET; the wrapper type comes from this overload, not from
            // the type argument.
            Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Mounts.MountOptions>> responseTask = StartExecuteServiceCall<Replay.Common.Contracts.Mounts.MountOptions>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            responseTask.ContinueWith(delegate(Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Mounts.MountOptions>> t) {
                logger.EndMark(key);;
            });
            return responseTask;
        }
        /// <summary>
        /// Removes one mounted volume by name. The name is a path segment on the HTTP route and the
        /// only positional argument on the in-memory route; the method returns nothing on either
        /// route.
        /// </summary>
        public void Dismount(string mountedVolumeName) {
            UriTemplate deleteTemplate = new UriTemplate("volume/{mountedVolumeName}");
            NameValueCollection parameters = new NameValueCollection();
            // Encoding keeps a name with path characters inside one segment; the key must match
            // the template variable mountedVolumeName.
            parameters.Add("mountedVolumeName", WCFClientBase.ParameterEncoder.Encode(mountedVolumeName));
            List<object> inMemoryParameters = new List<object>();
            // The in-memory route receives the name unencoded.
            inMemoryParameters.Add(mountedVolumeName);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.Dismount()");
                // The non-generic overload dispatches without reading a result, matching the
                // contract method's lack of a return value.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "Dismount", inMemoryParameters);
                logger.EndMark(key);;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.Dismount()");
                // DELETE with no body and no result; the name is carried only by the bound URI.
                ExecuteServiceCall(deleteTemplate.BindByName(this.Uri, parameters), "DELETE");
                logger.EndMark(key);;
            }
        }
        /// <summary>
        /// Task form of Dismount; the returned Task carries no value and only signals that the call
        /// has finished or failed.
        /// </summary>
        public Task StartDismount(string mountedVolumeName) {
            UriTemplate deleteTemplate = new UriTemplate("volume/{mountedVolumeName}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("mountedVolumeName", WCFClientBase.ParameterEncoder.Encode(mountedVolumeName));
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(mountedVolumeName);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.Dismount()");
                // Starts the in-memory dismount and returns its plain Task.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "Dismount", inMemoryParameters);
                // Closes the mark when the task ends; the continuation takes a plain Task because
                // there is no result.
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.Dismount()");
                // Starts the DELETE on the bound volume URI without waiting.
                Task responseTask = StartExecuteServiceCall(deleteTemplate.BindByName(this.Uri, parameters), "DELETE");
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Dismounts every volume with one DELETE on the fixed "allvolumes" path, so no name or id
        /// is needed and the in-memory list stays empty.
        /// </summary>
        public void DismountAll() {
            UriTemplate deleteTemplate = new UriTemplate("allvolumes");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAll()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "DismountAll", inMemoryParameters);
                logger.EndMark(key);;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAll()");
                // DELETE with no body and no result, like Dismount, but covering every volume at
                // once.
                ExecuteServiceCall(deleteTemplate.BindByName(this.Uri, parameters), "DELETE");
                logger.EndMark(key);;
            }
        }
        /// <summary>
        /// Task form of DismountAll; the task ends when the bulk dismount call ends.
        /// </summary>
        public Task StartDismountAll() {
            UriTemplate deleteTemplate = new UriTemplate("allvolumes");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAll()");
                // Starts the in-memory bulk dismount with no arguments.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "DismountAll", inMemoryParameters);
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAll()");
                // Starts the bulk DELETE and returns its task; the mark closes in the continuation
                // below.
                Task responseTask = StartExecuteServiceCall(deleteTemplate.BindByName(this.Uri, parameters), "DELETE");
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Dismounts all volumes of one agent. The path shares its agents/{agentId} prefix with
        /// GetAgentMounts but adds /allvolumes and uses DELETE instead of GET.
        /// </summary>
        public void DismountAllAgent(string agentId) {
            UriTemplate deleteTemplate = new UriTemplate("agents/{agentId}/allvolumes");
            NameValueCollection parameters = new NameValueCollection();
            // Same key name and encoding as the agent reads, so the id is written into the path
            // the same way for reads and dismounts.
            parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> inMemoryParameters = new List<object>();
            // The raw id is the only in-memory argument, matching the contract method's single
            // parameter.
            inMemoryParameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAllAgent()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "DismountAllAgent", inMemoryParameters);
                logger.EndMark(key);;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAllAgent()");
                // DELETE with no body; the agent is named only by the path.
                ExecuteServiceCall(deleteTemplate.BindByName(this.Uri, parameters), "DELETE");
                logger.EndMark(key);;
            }
        }
        /// <summary>
        /// Task form of DismountAllAgent; the returned Task has no result and ends when the
        /// per-agent dismount ends.
        /// </summary>
        public Task StartDismountAllAgent(string agentId) {
            UriTemplate deleteTemplate = new UriTemplate("agents/{agentId}/allvolumes");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAllAgent()");
                // Starts the in-memory per-agent dismount with the raw id.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "DismountAllAgent", inMemoryParameters);
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.DismountAllAgent()");
                // Starts the per-agent DELETE on the bound URI and returns its task.
                Task responseTask = StartExecuteServiceCall(deleteTemplate.BindByName(this.Uri, parameters), "DELETE");
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Checks whether a volume image's file system is compatible and returns the answer as a
        /// bool. Unlike the other id-taking methods, this one sends the id as the POST body, not as
        /// a path segment.
        /// </summary>
        public bool IsVolumeFileSystemCompatible(string volumeImageId) {
            // A fixed template with no variables, so the id never appears in the URI.
            UriTemplate postTemplate = new UriTemplate("volumeImageSupportOs");
            // Stays empty because the id travels in the body.
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            // The id is the only positional argument on the in-memory route.
            inMemoryParameters.Add(volumeImageId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.IsVolumeFileSystemCompatible()");
                // The in-memory dispatch returns the bool from the contract method directly.
                bool response = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "IsVolumeFileSystemCompatible", inMemoryParameters);
                logger.EndMark(key);;
                return response;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.IsVolumeFileSystemCompatible()");
                // The type arguments are the result type, then the body type: the string id is
                // serialized as the body and the reply is read as a bool.
                bool response = ExecuteServiceCall<bool, string>(postTemplate.BindByName(this.Uri, parameters), 
                        volumeImageId, "POST");
                logger.EndMark(key);;
                return response;
            }
        }
        /// <summary>
        /// Task form of IsVolumeFileSystemCompatible; the task's result is the same bool the
        /// blocking form returns.
        /// </summary>
        public Task<bool> StartIsVolumeFileSystemCompatible(string volumeImageId) {
            UriTemplate postTemplate = new UriTemplate("volumeImageSupportOs");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(volumeImageId);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.IsVolumeFileSystemCompatible()");
                // Starts the in-memory check and returns a task for its bool.
                Task<bool> responseTask = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "IsVolumeFileSystemCompatible", inMemoryParameters);
                responseTask.ContinueWith(delegate(Task<bool> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.IsVolumeFileSystemCompatible()");
                // Starts the same POST, id as the body, without waiting for the reply.
                Task<bool> responseTask = StartExecuteServiceCall<bool, string>(postTemplate.BindByName(this.Uri, 
                        parameters), volumeImageId, "POST");
                responseTask.ContinueWith(delegate(Task<bool> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Posts a mount job request to have its volume images checked and returns nothing. It
        /// takes the same request type as StartMount but targets the verifyVolumeImagesMountability
        /// path.
        /// </summary>
        public void VerifyVolumeImagesMountability(Replay.Core.Contracts.Mounts.LocalMountJobRequest request) {
            UriTemplate postTemplate = new UriTemplate("verifyVolumeImagesMountability");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            // The whole request object is the single in-memory argument.
            inMemoryParameters.Add(request);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.VerifyVolumeImagesMountability()");
                // Uses the non-generic dispatch because the contract method returns nothing; any
                // error from the check surfaces as an exception from the call.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "VerifyVolumeImagesMountability", inMemoryParameters);
                logger.EndMark(key);;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.VerifyVolumeImagesMountability()");
                // With one type argument and a body, that argument names the request type; no
                // result is read from the reply.
                ExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountJobRequest>(postTemplate.BindByName(this.Uri, 
                        parameters), request, "POST");
                logger.EndMark(key);;
            }
        }
        /// <summary>
        /// Task form of VerifyVolumeImagesMountability; the plain Task ends in a faulted state if
        /// the call fails.
        /// </summary>
        public Task StartVerifyVolumeImagesMountability(Replay.Core.Contracts.Mounts.LocalMountJobRequest request) {
            UriTemplate postTemplate = new UriTemplate("verifyVolumeImagesMountability");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            inMemoryParameters.Add(request);
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.VerifyVolumeImagesMountability()");
                // Starts the in-memory verification and returns its plain Task.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.ILocalMountManagement", "VerifyVolumeImagesMountability", inMemoryParameters);
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.VerifyVolumeImagesMountability()");
                // Starts the same POST without waiting; the type argument again names the body
                // type.
                Task responseTask = StartExecuteServiceCall<Replay.Core.Contracts.Mounts.LocalMountJobRequest>(postTemplate.BindByName(this.Uri, 
                        parameters), request, "POST");
                // Closes the mark whether the verification task ends normally or not.
                responseTask.ContinueWith(delegate(Task t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Lists the drive letters the service reports as free for local mounts, returned as a
        /// StringCollection.
        /// </summary>
        public Replay.Common.Contracts.CollectionDataContracts.StringCollection GetAvailableLocalDriveLetters() {
            UriTemplate getTemplate = new UriTemplate("availableLocalDriveLetters");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAvailableLocalDriveLetters()");
                // No arguments are needed, so the empty list is dispatched.
                Replay.Common.Contracts.CollectionDataContracts.StringCollection response = ExecuteInMemoryServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetAvailableLocalDriveLetters", inMemoryParameters);
                logger.EndMark(key);;
                return response;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAvailableLocalDriveLetters()");
                // GET whose reply is deserialized into the common StringCollection contract type.
                Replay.Common.Contracts.CollectionDataContracts.StringCollection response = ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                logger.EndMark(key);;
                return response;
            }
        }
        /// <summary>
        /// Task form of GetAvailableLocalDriveLetters; the collection becomes the task's result.
        /// </summary>
        public Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> StartGetAvailableLocalDriveLetters() {
            UriTemplate getTemplate = new UriTemplate("availableLocalDriveLetters");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            if (this.DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAvailableLocalDriveLetters()");
                // Starts the in-memory lookup and returns its task at once.
                Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> responseTask = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>("Replay.Core.Contracts.Mounts.ILocalMountManagement", "GetAvailableLocalDriveLetters", inMemoryParameters);
                responseTask.ContinueWith(delegate(Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
            else {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAvailableLocalDriveLetters()");
                // Starts the drive-letter GET and returns the task for its collection.
                Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> responseTask = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(getTemplate.BindByName(this.Uri, 
                        parameters), "GET");
                responseTask.ContinueWith(delegate(Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> t) {
                    logger.EndMark(key);;
                });
                return responseTask;
            }
        }
        /// <summary>
        /// Drive-letter read with an ETag, always over HTTP, returning the CachedResponse wrapper
        /// around the collection.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Common.Contracts.CollectionDataContracts.StringCollection> CachedGetAvailableLocalDriveLetters(string knownETag) {
            UriTemplate getTemplate = new UriTemplate("availableLocalDriveLetters");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAvailableLocalDriveLetters()");
            // The ETag goes to the three-argument overload along with the verb; the URI is the
            // same as in the plain read.
            WCFClientBase.CachedResponse<Replay.Common.Contracts.CollectionDataContracts.StringCollection> response = ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            logger.EndMark(key);;
            return response;
        }
        /// <summary>
        /// Task form of CachedGetAvailableLocalDriveLetters, delivering the wrapped collection
        /// through a task.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.CollectionDataContracts.StringCollection>> StartCachedGetAvailableLocalDriveLetters(string knownETag) {
            UriTemplate getTemplate = new UriTemplate("availableLocalDriveLetters");
            NameValueCollection parameters = new NameValueCollection();
            List<object> inMemoryParameters = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(key, "WCF", "Replay.Core.Contracts.Mounts.ILocalMountManagement.GetAvailableLocalDriveLetters()");
            // Starts the ETag-carrying GET without waiting; the result type is the wrapper.
            Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.CollectionDataContracts.StringCollection>> responseTask = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(getTemplate.BindByName(this.Uri, 
                    parameters), "GET", knownETag);
            // Closes the mark under the shared drive-letters label once the task ends in any
            // state.
            responseTask.ContinueWith(delegate(Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.CollectionDataContracts.StringCollection>> t) {
                logger.EndMark(key);;
            });
            return responseTask;
        }
    }
}

/*
 * Calls the backup repository management service either in process or over HTTP. Every HTTP path
 * sits under a "backupRepository/" segment appended to the base address given to the constructor.
 * Each operation has a blocking form and a Start form that returns a Task; the four read
 * operations also have Cached and StartCached forms that forward a known ETag and return a
 * CachedResponse. The blocking and Start forms read the inherited DoInMemoryCalls flag on each
 * call: when it is set, they hand the contract interface name, operation name and an argument list
 * to the inherited in-memory executor; otherwise they bind a UriTemplate against Uri and issue
 * GET, PUT or DELETE through the inherited service-call helpers. The Cached forms skip that flag
 * and always go over HTTP, and every call is wrapped in a StartMark and a matching EndMark on the
 * current web performance logger, keyed by a per-call tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Core.Contracts.BackupStorage;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Agents;


namespace Replay.Core.Client
{
    /// <summary>
    /// Client proxy for <see cref="IBackupRepositoryManagementCoreClient"/>.
    /// </summary>
    public class BackupRepositoryManagementCoreClient : ClientBase, IBackupRepositoryManagementCoreClient
    {
        /// <summary>
        /// Instanziates a new object and initialized its Uri and default service call parameters.
        /// </summary>
        /// <param name="clientProxy">The client authentication to use.</param>
        /// <param name="uri">The base service uri.</param>
        /// <param name="doInMemoryCalls">
        /// if set to <c>true</c> a call is executed directly instead of a HTTP request.
        /// </param>
        /// <param name="includeTimestampIntoRequest">if set to <c>true</c> a timestamp is added to urls.</param>
        internal BackupRepositoryManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "backupRepository/"))
        {
            // DoInMemoryCalls and IncludeTimestampIntoRequest are not declared in this class, so
            // both assignments land on members inherited from ClientBase. The base address passed
            // to ClientBase is new Uri(uri, "backupRepository/"), which follows standard
            // relative-URI resolution. If uri's path ends in a slash, the segment is appended, so
            // host/core/ becomes host/core/backupRepository/. If it does not, the last segment is
            // replaced, so host/core becomes host/backupRepository/. The trailing slash on
            // "backupRepository/" keeps it a directory, so relative paths such as "configuration"
            // land beneath it.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <see cref="IBackupRepositoryManagementCoreClient.ResetConnection"/>
        public void ResetConnection()
        {
            // Passes the combined Uri, which already ends in backupRepository/, so the reset
            // applies to this service's address rather than to the raw base address given to the
            // constructor.
            ResetConnection(Uri);
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration"/>
        public Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration GetConfiguration()
        {
            // Template paths are relative to Uri. "configuration" has no {name} variables, so the
            // parameters collection stays empty and binding yields
            // .../backupRepository/configuration.
            var templateString = "configuration";
            NameValueCollection parameters = new NameValueCollection();
            // Argument list for the in-memory route, filled in the order the operation's
            // parameters are added below; it stays empty here because GetConfiguration takes no
            // arguments.
            var operationParameters = new List<object>();

            // The flag is read on every call. When it is true, the method returns from inside this
            // block, so the HTTP block below never runs.
            if (DoInMemoryCalls)
            {
                // The logger is fetched from WebPerformanceLogger.Current on each call rather than
                // kept in a field, so each call reports to whichever logger is current at that
                // moment.
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID tag, which lets
                // concurrent calls each pair their own StartMark and EndMark. Any other logger
                // type receives String.Empty for every call.
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The category is "WCF" and the label names the contract operation. The Start,
                // Cached and StartCached variants of GetConfiguration reuse this exact label, so
                // the label alone does not say which variant ran.
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()");

                // The contract interface and operation are passed as strings, so the compiler does
                // not catch a rename of either. These strings and the timing label have to be kept
                // in step with the contract by hand.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetConfiguration",
                  operationParameters);

                // Uses the same tag as the StartMark above, so the logger closes the mark it
                // opened for this call.
                performanceLogger.EndMark(tag);

                return result;
            }

            {
                // This unlabelled block only scopes its locals, which lets the names
                // performanceLogger, tag and result be reused. It is reached only when
                // DoInMemoryCalls is false, because the in-memory block always returns.
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()");

                // BindByName joins Uri with the template and fills any {name} variables from
                // parameters by key. The bound address is requested with GET, and the inherited
                // helper returns the response as the configuration type.
                var result = ExecuteServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                performanceLogger.EndMark(tag);

                return result;
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartGetConfiguration"/>
        public Task<Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration> StartGetConfiguration()
        {
            // Builds the same path, parameters and argument list as GetConfiguration; only the
            // executors differ, and they return a Task instead of a value.
            var templateString = "configuration";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The mark opens before the task is created, so the recorded span covers starting
                // the task as well as the call itself.
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()");

                // The in-memory executor hands back a Task, and this method returns it without
                // waiting on it.
                var result =  StartExecuteInMemoryServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetConfiguration",
                  operationParameters);

                // ContinueWith without options runs once the task reaches any final state
                // (success, fault or cancellation), so the mark is closed in each case. The
                // continuation task it creates is not kept or returned.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                // The original task is returned rather than the continuation, so the caller sees
                // the service call's own result or exception. A caller awaiting it may resume
                // before EndMark has run.
                return result;
            }

            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()");

                // Same template binding as the blocking form, but StartExecuteServiceCall issues
                // the GET and returns a Task that completes with the configuration.
                var result = StartExecuteServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                // As in the in-memory branch, EndMark is attached as a continuation keyed by this
                // call's tag, so the timing ends when the HTTP task ends.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()"/>
        public CachedResponse<Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration> CachedGetConfiguration(string knownETag)
        {
            // Unlike GetConfiguration, this method never checks DoInMemoryCalls. The request
            // always goes over HTTP, even on a client constructed for in-memory calls.
            var templateString = "configuration";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()");

            // The three-argument overload takes the caller's known ETag and returns a
            // CachedResponse wrapper instead of the bare configuration. How a matching ETag is
            // reflected in that wrapper is decided by the inherited helper and CachedResponse, not
            // here.
            var result = ExecuteServiceCall<BackupRepositoryServiceConfiguration>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            performanceLogger.EndMark(tag);

            return result;
        }

        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()"/>
        public Task<CachedResponse<Replay.Core.Contracts.BackupStorage.BackupRepositoryServiceConfiguration>> StartCachedGetConfiguration(string knownETag)
        {
            // Asynchronous counterpart of CachedGetConfiguration: HTTP only, the same
            // configuration path, and the ETag forwarded as given.
            var templateString = "configuration";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetConfiguration()");

            // Returns a Task of CachedResponse, and knownETag is passed through unchanged. The
            // caller supplies whatever ETag it already holds for this resource.
            var result = StartExecuteServiceCall<BackupRepositoryServiceConfiguration>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            // EndMark runs in a continuation once the task finishes, whether it succeeded, faulted
            // or was cancelled.
            result.ContinueWith(t => performanceLogger.EndMark(tag));
            return result;
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories"/>
        public Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary GetRepositories()
        {
            // Create uses this same "repositories" path with PUT, so only the HTTP verb
            // distinguishes listing repositories from creating one on this URL.
            var templateString = "repositories";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()");

                // The generic argument is only the type this client expects back. Nothing here
                // ties it to the operation named by the string, so both must stay consistent with
                // the contract.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetRepositories",
                  operationParameters);

                performanceLogger.EndMark(tag);

                return result;
            }

            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()");

                // Sends a GET to .../backupRepository/repositories and returns the response as a
                // BackupRepositoryInfoDictionary.
                var result = ExecuteServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                performanceLogger.EndMark(tag);

                return result;
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartGetRepositories"/>
        public Task<Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary> StartGetRepositories()
        {
            // Mirrors GetRepositories but returns the task without awaiting it; the path and the
            // empty argument list are built the same way.
            var templateString = "repositories";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()");

                var result =  StartExecuteInMemoryServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetRepositories",
                  operationParameters);

                // The continuation closes the timing mark after the in-memory task ends, whatever
                // its outcome, while the caller keeps the original task.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()");

                var result = StartExecuteServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                // HTTP branch: EndMark is likewise deferred until the GET task completes.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()"/>
        public CachedResponse<Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary> CachedGetRepositories(string knownETag)
        {
            // Cached read of the repository list over HTTP only; DoInMemoryCalls is not consulted
            // here.
            var templateString = "repositories";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()");

            // Passing knownETag selects the cached overload, whose result is a CachedResponse of
            // the dictionary rather than the dictionary itself.
            var result = ExecuteServiceCall<BackupRepositoryInfoDictionary>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            performanceLogger.EndMark(tag);

            return result;
        }

        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()"/>
        public Task<CachedResponse<Replay.Core.Contracts.BackupStorage.BackupRepositoryInfoDictionary>> StartCachedGetRepositories(string knownETag)
        {
            // Task-returning form of CachedGetRepositories, with the same path, the same HTTP-only
            // route and the same ETag forwarding.
            var templateString = "repositories";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositories()");

            var result = StartExecuteServiceCall<BackupRepositoryInfoDictionary>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            // The timing mark closes when the cached request task finishes; the returned task is
            // the request itself.
            result.ContinueWith(t => performanceLogger.EndMark(tag));
            return result;
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById"/>
        public Replay.Core.Contracts.Repositories.RepositorySummaryInfo GetRepositoryById(string id)
        {
            // BindByName fills {id} from the parameters entry with the same key, so the key added
            // below must stay "id" to match the placeholder.
            var templateString = "repositories/{id}";
            NameValueCollection parameters = new NameValueCollection();
            // The id is run through ParameterEncoder before binding because it becomes a path
            // segment. For an id r1 the request goes to .../backupRepository/repositories/
            // followed by the encoded form of r1.
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            // The in-memory route gets the raw id rather than the encoded one, because no URL is
            // built on that route.
            operationParameters.Add(id);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById()");

                // In-memory lookup by id. The one-element argument list supplies id as the
                // operation's only argument, and the result comes back as a RepositorySummaryInfo.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfo>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetRepositoryById",
                  operationParameters);

                performanceLogger.EndMark(tag);

                return result;
            }

            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById()");

                // GET on the bound path, with the encoded id in the final segment.
                var result = ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfo>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                performanceLogger.EndMark(tag);

                return result;
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartGetRepositoryById"/>
        public Task<Replay.Core.Contracts.Repositories.RepositorySummaryInfo> StartGetRepositoryById(string id)
        {
            // The encoded path parameter and the raw argument list are both built before the
            // branch. Only the HTTP route uses the encoded value, and only the in-memory route
            // uses the list.
            var templateString = "repositories/{id}";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById()");

                var result =  StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfo>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetRepositoryById",
                  operationParameters);

                // Closes the timing mark after the in-memory lookup task completes in any state.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById()");

                var result = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfo>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                // Same deferred EndMark for the HTTP lookup; the caller receives the lookup task
                // unchanged.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById(System.String)"/>
        public CachedResponse<Replay.Core.Contracts.Repositories.RepositorySummaryInfo> CachedGetRepositoryById(string id, string knownETag)
        {
            // Always HTTP. The id is encoded for the path as in the uncached form, and knownETag
            // is forwarded to the cached overload.
            var templateString = "repositories/{id}";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById()");

            // The result is a CachedResponse of RepositorySummaryInfo bound to
            // repositories/{encoded id}.
            var result = ExecuteServiceCall<RepositorySummaryInfo>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            performanceLogger.EndMark(tag);

            return result;
        }

        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById(System.String)"/>
        public Task<CachedResponse<Replay.Core.Contracts.Repositories.RepositorySummaryInfo>> StartCachedGetRepositoryById(string id, string knownETag)
        {
            // Task-returning form of CachedGetRepositoryById, building the same encoded path and
            // ignoring DoInMemoryCalls.
            var templateString = "repositories/{id}";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetRepositoryById()");

            var result = StartExecuteServiceCall<RepositorySummaryInfo>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            // EndMark waits for the cached lookup task to finish, in any state.
            result.ContinueWith(t => performanceLogger.EndMark(tag));
            return result;
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents"/>
        public Replay.Core.Contracts.Agents.AgentInfoSummaryCollection GetAgents(string repositoryId)
        {
            // Nested path: the repository id fills the middle segment, so the request goes to
            // .../backupRepository/repositories/{encoded id}/agents.
            var templateString = "repositories/{repositoryId}/agents";
            NameValueCollection parameters = new NameValueCollection();
            // The key here is "repositoryId" to match this template's placeholder, unlike the "id"
            // key used by the other repository templates; a mismatch would leave the variable
            // unbound.
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var operationParameters = new List<object>();
            // The in-memory route again receives the unencoded repository id as its single
            // argument.
            operationParameters.Add(repositoryId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents()");

                // In-memory call to GetAgents with the repository id as its only argument,
                // returning the agent summary collection.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetAgents",
                  operationParameters);

                performanceLogger.EndMark(tag);

                return result;
            }

            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents()");

                // HTTP GET on the agents sub-path of the bound repository, returned as an
                // AgentInfoSummaryCollection.
                var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                performanceLogger.EndMark(tag);

                return result;
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartGetAgents"/>
        public Task<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> StartGetAgents(string repositoryId)
        {
            // Asynchronous form of GetAgents, with the same nested template and the same
            // "repositoryId" key.
            var templateString = "repositories/{repositoryId}/agents";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var operationParameters = new List<object>();
            operationParameters.Add(repositoryId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents()");

                var result =  StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "GetAgents",
                  operationParameters);

                // The continuation ends the mark once the in-memory agents task is done.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents()");

                var result = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "GET");

                // HTTP branch: the mark ends once the GET task is done, and the original task is
                // returned to the caller.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents(System.String)"/>
        public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> CachedGetAgents(string repositoryId, string knownETag)
        {
            // HTTP-only cached read of a repository's agents, using the encoded repository id and
            // the caller's known ETag.
            var templateString = "repositories/{repositoryId}/agents";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var operationParameters = new List<object>();
            operationParameters.Add(repositoryId);

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents()");

            // The cached overload wraps the collection in a CachedResponse instead of returning it
            // directly.
            var result = ExecuteServiceCall<AgentInfoSummaryCollection>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            performanceLogger.EndMark(tag);

            return result;
        }

        /// <see cref= "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents(System.String)"/>
        public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>> StartCachedGetAgents(string repositoryId, string knownETag)
        {
            // Task-returning cached form, with the same path, key and ETag handling as
            // CachedGetAgents.
            var templateString = "repositories/{repositoryId}/agents";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var operationParameters = new List<object>();
            operationParameters.Add(repositoryId);

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.GetAgents()");

            var result = StartExecuteServiceCall<AgentInfoSummaryCollection>(
                new UriTemplate(templateString).BindByName(Uri, parameters),
                "GET",
                knownETag);

            // The timing mark closes after the cached agents task finishes.
            result.ContinueWith(t => performanceLogger.EndMark(tag));
            return result;
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Mount"/>
        public void Mount(string id)
        {
            // The action is a trailing path segment after the encoded id; Unmount uses the same
            // shape with "unmount" instead of "mount".
            var templateString = "repositories/{id}/mount";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            // Both routes use if/else here rather than an early return because the method has no
            // value to return.
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Mount()");

                // Non-generic in-memory executor: no result is produced, so the method only waits
                // for the mount call to finish before closing the mark.
                ExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Mount",
                  operationParameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Mount()");

                // PUT with no request body; the verb and the /mount suffix alone select the
                // operation on the service.
                ExecuteServiceCall(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "PUT");

                performanceLogger.EndMark(tag);
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartMount"/>
        public Task StartMount(string id)
        {
            // Returns a non-generic Task that completes when the mount call ends; it carries no
            // value, only completion, fault or cancellation.
            var templateString = "repositories/{id}/mount";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Mount()");

                var result =  StartExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Mount",
                  operationParameters);

                // The continuation ends the timing once the in-memory mount task reaches a final
                // state.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Mount()");

                // Issues the bodiless PUT asynchronously; the returned Task is the request itself,
                // not the timing continuation.
                var result = StartExecuteServiceCall(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "PUT");

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Unmount"/>
        public void Unmount(string id)
        {
            // Same shape as Mount, with the /unmount suffix after the encoded id.
            var templateString = "repositories/{id}/unmount";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Unmount()");

                // In-memory Unmount receives the raw id and returns nothing.
                ExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Unmount",
                  operationParameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Unmount()");

                // PUT with no body on repositories/{encoded id}/unmount.
                ExecuteServiceCall(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "PUT");

                performanceLogger.EndMark(tag);
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartUnmount"/>
        public Task StartUnmount(string id)
        {
            // Asynchronous Unmount, returning a valueless Task for either route.
            var templateString = "repositories/{id}/unmount";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Unmount()");

                var result =  StartExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Unmount",
                  operationParameters);

                // The mark closes after the in-memory unmount task finishes in any state.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Unmount()");

                // The HTTP route starts the bodiless PUT and defers EndMark to a continuation, as
                // in StartMount.
                var result = StartExecuteServiceCall(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "PUT");

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Create"/>
        public void Create(Replay.Core.Contracts.BackupStorage.BackupRepositoryConfiguration configuration)
        {
            // Creation targets the collection path itself. No variables are bound, and the
            // configuration travels in the request body rather than in the URL.
            var templateString = "repositories";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();
            // The configuration object goes into the list as it is for the in-memory route, with
            // no encoding step.
            operationParameters.Add(configuration);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Create()");

                // In-memory Create uses the non-generic executor because the operation yields no
                // value.
                ExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Create",
                  operationParameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Create()");

                // This overload takes the configuration as the body of a PUT, and its type
                // argument is the body's type. No result is kept, since the method returns void.
                ExecuteServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryConfiguration>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    configuration,
                    "PUT");

                performanceLogger.EndMark(tag);
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartCreate"/>
        public Task StartCreate(Replay.Core.Contracts.BackupStorage.BackupRepositoryConfiguration configuration)
        {
            // Asynchronous Create. The same body is used for both routes, the configuration object
            // in memory and the serialized body over HTTP.
            var templateString = "repositories";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();
            operationParameters.Add(configuration);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Create()");

                // Returns a valueless Task for the in-memory create call.
                var result =  StartExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Create",
                  operationParameters);

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Create()");

                // Starts the PUT with the configuration as its body; the type argument again names
                // the body's type.
                var result = StartExecuteServiceCall<Replay.Core.Contracts.BackupStorage.BackupRepositoryConfiguration>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    configuration,
                    "PUT");

                // EndMark runs after the create request completes, whatever its outcome.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.VerifyLocations"/>
        public void VerifyLocations(Replay.Core.Contracts.Backup.Locations.BackupLocationCollection locations)
        {
            // Top-level verifyLocations path beside configuration and repositories, not under any
            // repository id; the locations collection is the whole input.
            var templateString = "verifyLocations";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();
            // The collection is passed as the in-memory operation's single argument.
            operationParameters.Add(locations);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.VerifyLocations()");

                // In-memory VerifyLocations returns nothing; the call only has to finish for the
                // mark to close.
                ExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "VerifyLocations",
                  operationParameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.VerifyLocations()");

                // Sent as the body of a PUT typed as BackupLocationCollection; the method returns
                // nothing to its caller.
                ExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocationCollection>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    locations,
                    "PUT");

                performanceLogger.EndMark(tag);
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartVerifyLocations"/>
        public Task StartVerifyLocations(Replay.Core.Contracts.Backup.Locations.BackupLocationCollection locations)
        {
            // Asynchronous VerifyLocations. The collection is the body on the HTTP route and the
            // sole argument on the in-memory route.
            var templateString = "verifyLocations";
            NameValueCollection parameters = new NameValueCollection();
            var operationParameters = new List<object>();
            operationParameters.Add(locations);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.VerifyLocations()");

                var result =  StartExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "VerifyLocations",
                  operationParameters);

                // Ends the timing mark after the in-memory verification task completes.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.VerifyLocations()");

                // Starts the PUT carrying the locations collection and returns that task directly.
                var result = StartExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocationCollection>(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    locations,
                    "PUT");

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }


        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Delete"/>
        public void Delete(string id)
        {
            // Same repositories/{id} path as GetRepositoryById; the DELETE verb is what makes this
            // request a removal.
            var templateString = "repositories/{id}";
            NameValueCollection parameters = new NameValueCollection();
            // The id is encoded for the path exactly as in the lookup, so both requests address
            // the same resource URL.
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Delete()");

                // The in-memory route calls the Delete operation directly with the raw id.
                ExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Delete",
                  operationParameters);

                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Delete()");

                // HTTP DELETE with no request body on the encoded repository path.
                ExecuteServiceCall(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "DELETE");

                performanceLogger.EndMark(tag);
            }
        }

        /// <see cref="Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.StartDelete"/>
        public Task StartDelete(string id)
        {
            // Asynchronous Delete, using the same path and id handling as Delete.
            var templateString = "repositories/{id}";
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("id", ParameterEncoder.Encode(id));
            var operationParameters = new List<object>();
            operationParameters.Add(id);

            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Delete()");

                // Returns a valueless Task for the in-memory deletion.
                var result =  StartExecuteInMemoryServiceCall(
                  "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement",
                  "Delete",
                  operationParameters);

                // The continuation closes the mark after the in-memory delete task finishes in any
                // state.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.BackupStorage.IBackupRepositoryManagement.Delete()");

                // Starts the DELETE request and returns its task, and the timing is closed by the
                // continuation below.
                var result = StartExecuteServiceCall(
                    new UriTemplate(templateString).BindByName(Uri, parameters),
                    "DELETE");

                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }
        }
    }
}

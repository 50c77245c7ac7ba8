/*
 * Gives callers typed access to the push install management service, where each operation either
 * goes over HTTP to the pushinstall/ address or is dispatched in process, chosen per call by
 * DoInMemoryCalls. Every service operation follows one shape: build a UriTemplate route and a
 * NameValueCollection of bound values, gather the raw arguments into inMemoryParams for the
 * in-process path, open a WebPerformanceLogger mark, run the call, then close the mark.
 * Synchronous methods close the mark after the call returns; Start* methods close it in a
 * continuation on the returned task. Cached* methods send a known ETag and return a CachedResponse
 * instead of the bare value.
 */
namespace Replay.Core.Client
{
    #region -   Using Directives   -

    using System;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    using WCFClientBase;

    using Replay.Profiling;

    #endregion /Using Directives

    /// <summary>
    /// Turns each contract operation into one blocking method and one Start* method returning a
    /// Task; the three GET routes also get Cached* and StartCached* pairs. The class declares no
    /// fields of its own, and each call builds its own route, argument collection, parameter list
    /// and log id, so nothing from one call carries into the next.
    /// </summary>
    public class PushInstallManagementCoreClient : ClientBase, IPushInstallManagementCoreClient
    {
        #region -   Constructors   -

        /// <summary>
        /// Only code with internal access can construct it. The service address follows
        /// System.Uri's relative rules: a base ending in …/core/ gives …/core/pushinstall/, but a
        /// base ending in …/core with no trailing slash has its last segment replaced, giving
        /// …/pushinstall/. The trailing slash on pushinstall/ matters the same way, so later routes
        /// such as config sit beneath it instead of replacing it.
        /// </summary>
        internal PushInstallManagementCoreClient(IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new System.Uri(uri, "pushinstall/"))
        {
            // Read by every non-Cached service method to choose between dispatching in process by
            // interface and method name and sending an HTTP request.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #endregion /Constructors

        #region -   Public Methods   -

        /// <summary>
        /// Resets the connection to the service.
        /// </summary>
        public void ResetConnection()
        {
            // Hands ClientBase's own Uri back to its ResetConnection overload, so the reset keeps
            // the address this client already targets.
            ResetConnection(Uri);
        }

        /// <summary>
        /// Sets the push install service configuration.
        /// </summary>
        public void SetConfiguration(Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration configuration)
        {
            // The config route sits under the service address; SetConfiguration POSTs to it with
            // the configuration as the body, and GetConfiguration reads the same route with GET.
            var reqPath = new System.UriTemplate("config");

            // Stays empty because the config route has no placeholders; BindByName still takes a
            // collection to bind against.
            var arguments = new NameValueCollection();

            // The in-process path takes arguments by position, so entries must follow the contract
            // method's parameter order.
            var inMemoryParams = new List<object>();

            // SetConfiguration has one parameter, so configuration is the only entry.
            inMemoryParams.Add(configuration);
            // Read once into a local so the logger that opens the mark is the one that closes it,
            // whatever WebPerformanceLogger.Current returns by the time EndMark runs.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            // A fresh Guid per call keeps overlapping calls apart, so each EndMark closes its own
            // StartMark; for any other logger type no Guid is made and the id is the empty string.
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            // The WCF category and the contract method name label the mark; the sync, Start* and
            // Cached forms of one operation share a label, so their timings are grouped together.
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.SetConfiguration()");

            if (this.DoInMemoryCalls)
            {
                // Non-generic overload because SetConfiguration returns nothing; the service is
                // named by its contract interface and method name rather than by route.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "SetConfiguration", inMemoryParams);
            }
            else
            {
                // The single type argument is the request body type, since this void form has no
                // response type; BindByName joins the config route to this.Uri, giving
                // …/pushinstall/config.
                this.ExecuteServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>(reqPath.BindByName(this.Uri, arguments), configuration, "POST");
            }

            // Runs once the call has returned; an exception from either branch propagates before
            // this line is reached.
            performanceLogger.EndMark(perfLogId);
        }

        /// <summary>
        /// Asynchronous version of SetConfiguration.
        /// </summary>
        /// <returns></returns>
        public Task StartSetConfiguration(Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration configuration)
        {
            // Builds the same route, empty arguments, parameter list and mark as SetConfiguration;
            // only the calls differ, returning a Task instead of blocking.
            var reqPath = new System.UriTemplate("config");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(configuration);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.SetConfiguration()");

            // Declared before the branch so both paths feed one variable and one continuation
            // covers either.
            Task task;
            if (this.DoInMemoryCalls)
            {
                // Start form of the in-process dispatch, named the same way as the blocking call.
                task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "SetConfiguration", inMemoryParams);
            }
            else
            {
                task = this.StartExecuteServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>(reqPath.BindByName(this.Uri, arguments), configuration, "POST");
            }

            // With no continuation options given, ContinueWith runs EndMark whether the task
            // succeeds, faults or is cancelled. The original task is returned rather than the
            // continuation, so a caller awaiting it may resume before EndMark has run, and faults
            // reach the caller unchanged.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Gets the push install service configuration.
        /// </summary>
        /// <returns></returns>
        public Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration GetConfiguration()
        {
            // Same config route as SetConfiguration, read with GET and no body.
            var reqPath = new System.UriTemplate("config");

            var arguments = new NameValueCollection();

            // Left empty because GetConfiguration takes no arguments, so nothing is passed by
            // position.
            var inMemoryParams = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetConfiguration()");

            // The in-process branch closes the mark and returns early, so the HTTP call below runs
            // only when DoInMemoryCalls is false.
            if (this.DoInMemoryCalls)
            {
                // Generic over the return type so the dispatched result comes back already typed
                // as PushInstallServiceConfiguration.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetConfiguration", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }

            // Generic over the response type only; a GET carries no body, so no request type is
            // given.
            var response = this.ExecuteServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>(reqPath.BindByName(this.Uri, arguments), "GET");

            performanceLogger.EndMark(perfLogId);
            return response;
        }

        /// <summary>
        /// Asynchronous version of GetConfiguration.
        /// </summary>
        /// <returns></returns>
        public Task<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration> StartGetConfiguration()
        {
            // Same route and mark as GetConfiguration; the result arrives through the returned
            // task instead of a return value.
            var reqPath = new System.UriTemplate("config");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetConfiguration()");

            // Typed task declared ahead of the branch so either path can assign it and the same
            // continuation is attached afterwards.
            Task<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetConfiguration", inMemoryParams);
            }
            else
            {
                task = this.StartExecuteServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>(reqPath.BindByName(this.Uri, arguments), "GET");
            }

            // The continuation's own result is discarded; the caller receives the
            // Task<PushInstallServiceConfiguration> from whichever branch ran.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Cached version of GetConfiguration.
        /// </summary>
        /// <returns></returns>
        public CachedResponse<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration> CachedGetConfiguration(string knownETag)
        {
            // Same GET route as GetConfiguration, but the request also carries knownETag and the
            // reply comes back wrapped in a CachedResponse rather than as the bare configuration.
            var reqPath = new System.UriTemplate("config");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            // Uses the GetConfiguration() label, so cached and uncached reads of the configuration
            // are timed under one name.
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetConfiguration()");

            // The overload taking a trailing ETag argument; it returns
            // CachedResponse<PushInstallServiceConfiguration> instead of the configuration itself.
            var response = this.ExecuteServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>(reqPath.BindByName(this.Uri, arguments), "GET", knownETag);

            performanceLogger.EndMark(perfLogId);
            return response;
        }

        /// <summary>
        /// Asynchronous cached version of GetConfiguration.
        /// </summary>
        /// <returns></returns>
        public Task<CachedResponse<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>> StartCachedGetConfiguration(string knownETag)
        {
            // Asynchronous form of CachedGetConfiguration: same route, ETag and label, with the
            // CachedResponse delivered as the task's result.
            var reqPath = new System.UriTemplate("config");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetConfiguration()");

            // Start form of the ETag-bearing GET; the var here is a Task of CachedResponse,
            // matching the method's return type.
            var task = this.StartExecuteServiceCall<Replay.Core.Contracts.PushInstall.PushInstallServiceConfiguration>(reqPath.BindByName(this.Uri, arguments), "GET", knownETag);

            // Closes the mark once the request task ends in any state; the caller still receives
            // the original request task.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Gets the version of the agent to deploy.
        /// </summary>
        /// <returns></returns>
        public System.Version GetDeployAgentVersion()
        {
            // Routes to deployAgentVersion under the service address; the reply is typed as
            // System.Version.
            var reqPath = new System.UriTemplate("deployAgentVersion");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // Same logging pattern as every other operation: one logger captured locally and one
            // id shared by StartMark and EndMark.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetDeployAgentVersion()");

            // The in-process branch returns early with its own EndMark, leaving the GET below as
            // the only other path.
            if (this.DoInMemoryCalls)
            {
                // The parameter list is empty because GetDeployAgentVersion takes no arguments.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<System.Version>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetDeployAgentVersion", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }

            // Plain GET with no body; the response type System.Version is the only type argument.
            var response = this.ExecuteServiceCall<System.Version>(reqPath.BindByName(this.Uri, arguments), "GET");

            performanceLogger.EndMark(perfLogId);
            return response;
        }

        /// <summary>
        /// Asynchronous version of GetDeployAgentVersion.
        /// </summary>
        /// <returns></returns>
        public Task<System.Version> StartGetDeployAgentVersion()
        {
            // Same route and label as GetDeployAgentVersion, returning a Task<System.Version>
            // instead of blocking.
            var reqPath = new System.UriTemplate("deployAgentVersion");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetDeployAgentVersion()");

            // One task variable for both branches so a single continuation closes the mark.
            Task<System.Version> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<System.Version>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetDeployAgentVersion", inMemoryParams);
            }
            else
            {
                task = this.StartExecuteServiceCall<System.Version>(reqPath.BindByName(this.Uri, arguments), "GET");
            }

            // EndMark runs when the task completes, faults or is cancelled; the returned task is
            // the request itself, not this continuation.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Cached version of GetDeployAgentVersion.
        /// </summary>
        /// <returns></returns>
        public CachedResponse<System.Version> CachedGetDeployAgentVersion(string knownETag)
        {
            // Sends the GET to deployAgentVersion with the caller's ETag, and returns the reply
            // wrapped in a CachedResponse<System.Version>.
            var reqPath = new System.UriTemplate("deployAgentVersion");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            // Shares the GetDeployAgentVersion() label with the uncached forms.
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetDeployAgentVersion()");

            // The ETag-taking overload; the third argument is the tag the caller already holds.
            var response = this.ExecuteServiceCall<System.Version>(reqPath.BindByName(this.Uri, arguments), "GET", knownETag);

            performanceLogger.EndMark(perfLogId);
            return response;
        }

        /// <summary>
        /// Asynchronous cached version of GetDeployAgentVersion.
        /// </summary>
        /// <returns></returns>
        public Task<CachedResponse<System.Version>> StartCachedGetDeployAgentVersion(string knownETag)
        {
            // Asynchronous form of CachedGetDeployAgentVersion, producing the CachedResponse
            // through the task.
            var reqPath = new System.UriTemplate("deployAgentVersion");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetDeployAgentVersion()");

            // Start form of the ETag-bearing GET, typed on System.Version.
            var task = this.StartExecuteServiceCall<System.Version>(reqPath.BindByName(this.Uri, arguments), "GET", knownETag);

            // Closes the mark after the request task finishes, whatever its outcome.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Checks whether the agent product has to be removed.
        /// </summary>
        /// <returns></returns>
        public System.Boolean IsRemoveAgentProductRequired(System.String removeProductId, System.String installedProductVersion)
        {
            // Both arguments travel as path segments: BindByName fills {removeProductId} and
            // {installedProductVersion} from the collection by name.
            var reqPath = new System.UriTemplate("isRemoveAgentProductRequired/{removeProductId}/{installedProductVersion}");
            var arguments = new NameValueCollection();

            // Keys must match the placeholder names exactly; values pass through
            // ParameterEncoder.Encode before they are bound into the path.
            arguments.Add("removeProductId", ParameterEncoder.Encode(removeProductId));
            arguments.Add("installedProductVersion", ParameterEncoder.Encode(installedProductVersion));
            var inMemoryParams = new List<object>();

            // The in-process path gets the raw, unencoded strings, in the method's parameter
            // order: removeProductId first, then installedProductVersion.
            inMemoryParams.Add(removeProductId);
            inMemoryParams.Add(installedProductVersion);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.IsRemoveAgentProductRequired()");

            // In-process dispatch ends the mark and returns before the HTTP request is built.
            if (this.DoInMemoryCalls)
            {
                // The Boolean result comes straight from the dispatched call with no path binding
                // involved.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "IsRemoveAgentProductRequired", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }

            // GET with both encoded values bound into the path, e.g.
            // …/pushinstall/isRemoveAgentProductRequired/{encoded id}/{encoded version}; the
            // response is typed as System.Boolean.
            var response = this.ExecuteServiceCall<System.Boolean>(reqPath.BindByName(this.Uri, arguments), "GET");

            performanceLogger.EndMark(perfLogId);
            return response;
        }

        /// <summary>
        /// Asynchronous version of IsRemoveAgentProductRequired.
        /// </summary>
        /// <returns></returns>
        public Task<System.Boolean> StartIsRemoveAgentProductRequired(System.String removeProductId, System.String installedProductVersion)
        {
            // Same template, encoded path values and raw in-process list as
            // IsRemoveAgentProductRequired, returning a Task<System.Boolean>.
            var reqPath = new System.UriTemplate("isRemoveAgentProductRequired/{removeProductId}/{installedProductVersion}");
            var arguments = new NameValueCollection();

            // Encoded for the HTTP path only; the in-process list below still receives the
            // original strings.
            arguments.Add("removeProductId", ParameterEncoder.Encode(removeProductId));
            arguments.Add("installedProductVersion", ParameterEncoder.Encode(installedProductVersion));
            var inMemoryParams = new List<object>();

            // Order mirrors the contract method's parameters, as the in-process call matches them
            // by position.
            inMemoryParams.Add(removeProductId);
            inMemoryParams.Add(installedProductVersion);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.IsRemoveAgentProductRequired()");

            Task<System.Boolean> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "IsRemoveAgentProductRequired", inMemoryParams);
            }
            else
            {
                task = this.StartExecuteServiceCall<System.Boolean>(reqPath.BindByName(this.Uri, arguments), "GET");
            }

            // The mark closes once the request task ends, with no effect on the task the caller
            // gets back.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Cached version of IsRemoveAgentProductRequired.
        /// </summary>
        /// <returns></returns>
        public CachedResponse<System.Boolean> CachedIsRemoveAgentProductRequired(System.String removeProductId, System.String installedProductVersion, string knownETag)
        {
            // Builds the same encoded path as the uncached form, then sends it with the caller's
            // ETag.
            var reqPath = new System.UriTemplate("isRemoveAgentProductRequired/{removeProductId}/{installedProductVersion}");
            var arguments = new NameValueCollection();

            arguments.Add("removeProductId", ParameterEncoder.Encode(removeProductId));
            arguments.Add("installedProductVersion", ParameterEncoder.Encode(installedProductVersion));
            var inMemoryParams = new List<object>();

            inMemoryParams.Add(removeProductId);
            inMemoryParams.Add(installedProductVersion);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.IsRemoveAgentProductRequired()");

            // The ETag-taking overload returns CachedResponse<System.Boolean> rather than the
            // plain Boolean.
            var response = this.ExecuteServiceCall<System.Boolean>(reqPath.BindByName(this.Uri, arguments), "GET", knownETag);

            performanceLogger.EndMark(perfLogId);
            return response;
        }

        /// <summary>
        /// Asynchronous cached version of IsRemoveAgentProductRequired.
        /// </summary>
        /// <returns></returns>
        public Task<CachedResponse<System.Boolean>> StartCachedIsRemoveAgentProductRequired(System.String removeProductId, System.String installedProductVersion, string knownETag)
        {
            // Asynchronous form of CachedIsRemoveAgentProductRequired; route, encoding and label
            // match the other three forms of this operation.
            var reqPath = new System.UriTemplate("isRemoveAgentProductRequired/{removeProductId}/{installedProductVersion}");
            var arguments = new NameValueCollection();

            arguments.Add("removeProductId", ParameterEncoder.Encode(removeProductId));
            arguments.Add("installedProductVersion", ParameterEncoder.Encode(installedProductVersion));
            var inMemoryParams = new List<object>();

            inMemoryParams.Add(removeProductId);
            inMemoryParams.Add(installedProductVersion);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.IsRemoveAgentProductRequired()");

            // Start form of the ETag-bearing GET, yielding the CachedResponse through the task.
            var task = this.StartExecuteServiceCall<System.Boolean>(reqPath.BindByName(this.Uri, arguments), "GET", knownETag);

            // EndMark is attached after the request has started, and runs whatever way the task
            // ends.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Deploy agents.
        /// </summary>
        /// <returns></returns>
        public System.Guid DeployAgents(Replay.Core.Contracts.PushInstall.PushInstallRequest request)
        {
            // POSTs the PushInstallRequest to deployAgents and gets back a Guid.
            var reqPath = new System.UriTemplate("deployAgents");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // The request object is the only positional argument for the in-process dispatch.
            inMemoryParams.Add(request);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.DeployAgents()");

            if (this.DoInMemoryCalls)
            {
                // Returns the Guid from the in-process dispatch directly, closing the mark first.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "DeployAgents", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }

            {
                // Two type arguments: the Guid response type first, then the PushInstallRequest
                // body type. The braces only scope this block's locals; it runs when the in-memory
                // branch has not returned.
                var response = this.ExecuteServiceCall<System.Guid, Replay.Core.Contracts.PushInstall.PushInstallRequest>(reqPath.BindByName(this.Uri, arguments), request, "POST");

                performanceLogger.EndMark(perfLogId);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous version of DeployAgents.
        /// </summary>
        /// <returns></returns>
        public Task<System.Guid> StartDeployAgents(Replay.Core.Contracts.PushInstall.PushInstallRequest request)
        {
            // Same route, body and label as DeployAgents, returning a Task<System.Guid>.
            var reqPath = new System.UriTemplate("deployAgents");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(request);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.DeployAgents()");

            Task<System.Guid> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "DeployAgents", inMemoryParams);
            }
            else
            {
                // Response type first, body type second, as in the blocking form.
                task = this.StartExecuteServiceCall<System.Guid, Replay.Core.Contracts.PushInstall.PushInstallRequest>(reqPath.BindByName(this.Uri, arguments), request, "POST");
            }

            // The mark closes after the request task ends; the Guid reaches the caller through the
            // original task.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Checks whether specified machine is suitable for the agent installation and returns its OS family.
        /// </summary>
        /// <returns></returns>
        public Replay.Common.Contracts.Metadata.System.OperatingSystemFamily ValidateMachine(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // POSTs the MachineInfo to validateMachine and reads back an OperatingSystemFamily.
            var reqPath = new System.UriTemplate("validateMachine");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // The machine description is the only positional argument.
            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.ValidateMachine()");

            if (this.DoInMemoryCalls)
            {
                // In-process dispatch returns the OperatingSystemFamily directly and closes the
                // mark before returning.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "ValidateMachine", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }
            {
                // Response type OperatingSystemFamily first, body type MachineInfo second; the
                // block runs only when the in-memory branch has not returned.
                var response = this.ExecuteServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");

                performanceLogger.EndMark(perfLogId);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous version of ValidateMachine.
        /// </summary>
        /// <returns></returns>
        public Task<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily> StartValidateMachine(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // Same route, body and label as ValidateMachine, returning the family through a task.
            var reqPath = new System.UriTemplate("validateMachine");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.ValidateMachine()");

            Task<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "ValidateMachine", inMemoryParams);
            }
            else
            {
                // Typed the same way as the blocking HTTP call, with the POST started rather than
                // awaited here.
                task = this.StartExecuteServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");
            }

            // Closes the mark whether the validation task succeeds, faults or is cancelled.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Gets OS current family of the machine.
        /// </summary>
        /// <returns></returns>
        public Replay.Common.Contracts.Metadata.System.OperatingSystemFamily GetMachineOS(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // POSTs the MachineInfo to the GetMachineOS route, reading back an
            // OperatingSystemFamily, the same reply type ValidateMachine uses.
            var reqPath = new System.UriTemplate("GetMachineOS");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // The machine is the single positional argument for the in-process dispatch.
            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetMachineOS()");

            if (this.DoInMemoryCalls)
            {
                // Dispatches by interface and method name and returns the family directly, ending
                // the mark first.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetMachineOS", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }
            {
                // Body type MachineInfo, response type OperatingSystemFamily, sent with POST to
                // the bound route.
                var response = this.ExecuteServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");

                performanceLogger.EndMark(perfLogId);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous version of GetMachineOS.
        /// </summary>
        /// <returns></returns>
        public Task<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily> StartGetMachineOS(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // Same route, body and label as GetMachineOS, returning a task.
            var reqPath = new System.UriTemplate("GetMachineOS");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetMachineOS()");

            Task<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetMachineOS", inMemoryParams);
            }
            else
            {
                // Starts the POST; its task is the one handed back to the caller.
                task = this.StartExecuteServiceCall<Replay.Common.Contracts.Metadata.System.OperatingSystemFamily, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");
            }

            // EndMark runs after the task ends, in any state.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Gets the state of the agent service on the machine.
        /// </summary>
        /// <returns></returns>
        public Replay.Common.Contracts.WmiApi.Services.State GetAgentServiceState(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // POSTs the MachineInfo to the isPushInstallNeed route; the reply is typed as a WmiApi
            // Services.State.
            var reqPath = new System.UriTemplate("isPushInstallNeed");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // Only the machine is passed by position to the in-process call.
            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetAgentServiceState()");

            if (this.DoInMemoryCalls)
            {
                // Dispatched under the contract name GetAgentServiceState, independent of the HTTP
                // route name.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.WmiApi.Services.State>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetAgentServiceState", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }
            {
                // Response type State first, body type MachineInfo second.
                var response = this.ExecuteServiceCall<Replay.Common.Contracts.WmiApi.Services.State, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");

                performanceLogger.EndMark(perfLogId);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous version of GetAgentServiceState.
        /// </summary>
        /// <returns></returns>
        public Task<Replay.Common.Contracts.WmiApi.Services.State> StartGetAgentServiceState(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // Same isPushInstallNeed route, body and label as GetAgentServiceState, returning a
            // task.
            var reqPath = new System.UriTemplate("isPushInstallNeed");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetAgentServiceState()");

            Task<Replay.Common.Contracts.WmiApi.Services.State> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.WmiApi.Services.State>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetAgentServiceState", inMemoryParams);
            }
            else
            {
                // Starts the POST; the resulting task carries the State back to the caller.
                task = this.StartExecuteServiceCall<Replay.Common.Contracts.WmiApi.Services.State, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");
            }

            // Closes the mark once the task has finished, however it finished.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Gets list of installed Replay products.
        /// </summary>
        /// <returns></returns>
        public Replay.Core.Contracts.PushInstall.ProductInfoCollection GetInstalledProducts(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // POSTs the MachineInfo to getInstalledProducts and reads back a
            // ProductInfoCollection.
            var reqPath = new System.UriTemplate("getInstalledProducts");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // The machine is the only argument given to the in-process dispatch.
            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetInstalledProducts()");

            if (this.DoInMemoryCalls)
            {
                // The collection comes straight from the dispatched call, with the mark closed
                // before returning.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.PushInstall.ProductInfoCollection>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetInstalledProducts", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }
            {
                // Response type ProductInfoCollection, body type MachineInfo; this block runs only
                // when DoInMemoryCalls is false.
                var response = this.ExecuteServiceCall<Replay.Core.Contracts.PushInstall.ProductInfoCollection, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");

                performanceLogger.EndMark(perfLogId);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous version of GetInstalledProducts.
        /// </summary>
        /// <returns></returns>
        public Task<Replay.Core.Contracts.PushInstall.ProductInfoCollection> StartGetInstalledProducts(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // Same route, body and label as GetInstalledProducts, returning a Task of the
            // collection.
            var reqPath = new System.UriTemplate("getInstalledProducts");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetInstalledProducts()");

            Task<Replay.Core.Contracts.PushInstall.ProductInfoCollection> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.PushInstall.ProductInfoCollection>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetInstalledProducts", inMemoryParams);
            }
            else
            {
                // Starts the POST whose task the caller receives.
                task = this.StartExecuteServiceCall<Replay.Core.Contracts.PushInstall.ProductInfoCollection, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");
            }

            // The mark closes after the task ends; the continuation does not alter the returned
            // task.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Gets upgrade preconditions for a Replay Agent machine.
        /// </summary>
        /// <returns></returns>
        public Replay.Core.Contracts.PushInstall.UpgradePreconditions GetUpgradePreconditions(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // POSTs the MachineInfo to getUpgradePreconditions and reads back an
            // UpgradePreconditions object.
            var reqPath = new System.UriTemplate("getUpgradePreconditions");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // The machine is the single positional argument.
            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetUpgradePreconditions()");

            if (this.DoInMemoryCalls)
            {
                // Returns the dispatched UpgradePreconditions directly after ending the mark.
                var inMemoryResponse = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.PushInstall.UpgradePreconditions>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetUpgradePreconditions", inMemoryParams);

                performanceLogger.EndMark(perfLogId);
                return inMemoryResponse;
            }
            {
                // Response type UpgradePreconditions, body type MachineInfo, sent as POST to the
                // bound route.
                var response = this.ExecuteServiceCall<Replay.Core.Contracts.PushInstall.UpgradePreconditions, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");

                performanceLogger.EndMark(perfLogId);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous version of GetUpgradePreconditions.
        /// </summary>
        /// <returns></returns>
        public Task<Replay.Core.Contracts.PushInstall.UpgradePreconditions> StartGetUpgradePreconditions(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // Same route, body and label as GetUpgradePreconditions, returning a task.
            var reqPath = new System.UriTemplate("getUpgradePreconditions");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.GetUpgradePreconditions()");

            Task<Replay.Core.Contracts.PushInstall.UpgradePreconditions> task;
            if (this.DoInMemoryCalls)
            {
                task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.PushInstall.UpgradePreconditions>("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "GetUpgradePreconditions", inMemoryParams);
            }
            else
            {
                // Starts the POST; the task is returned unchanged.
                task = this.StartExecuteServiceCall<Replay.Core.Contracts.PushInstall.UpgradePreconditions, Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");
            }

            // EndMark is chained to the task and runs on success, fault or cancellation.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }

        /// <summary>
        /// Starts the agent service on the machine.
        /// </summary>
        public void StartAgentService(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // POSTs the MachineInfo to startAgent; the operation returns nothing.
            var reqPath = new System.UriTemplate("startAgent");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            // The machine is the only positional argument for the in-process dispatch.
            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.StartAgentService()");

            if (this.DoInMemoryCalls)
            {
                // Non-generic in-process overload, matching the void contract method.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "StartAgentService", inMemoryParams);
            }
            else
            {
                // Single type argument for the body, as in SetConfiguration, because no response
                // is read.
                this.ExecuteServiceCall<Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");
            }

            // Reached after either branch returns; an exception from the call propagates before
            // it.
            performanceLogger.EndMark(perfLogId);
        }

        /// <summary>
        /// Asynchronous version of StartAgentService.
        /// </summary>
        /// <returns></returns>
        public Task StartStartAgentService(Replay.Core.Contracts.PushInstall.MachineInfo machine)
        {
            // Same route, body and label as StartAgentService, returning a plain Task since there
            // is no result.
            var reqPath = new System.UriTemplate("startAgent");

            var arguments = new NameValueCollection();

            var inMemoryParams = new List<object>();

            inMemoryParams.Add(machine);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string perfLogId = (performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
            performanceLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallManagement.StartAgentService()");

            Task task;
            if (this.DoInMemoryCalls)
            {
                // Non-generic Start form of the in-process dispatch.
                task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.PushInstall.IPushInstallManagement", "StartAgentService", inMemoryParams);
            }
            else
            {
                // Starts the bodied POST with no response type.
                task = this.StartExecuteServiceCall<Replay.Core.Contracts.PushInstall.MachineInfo>(reqPath.BindByName(this.Uri, arguments), machine, "POST");
            }

            // Closes the mark after the task ends in any state; callers awaiting the returned task
            // may resume before this runs.
            task.ContinueWith(t => { performanceLogger.EndMark(perfLogId); });
            return task;
        }
        #endregion /Public Methods
     }
}

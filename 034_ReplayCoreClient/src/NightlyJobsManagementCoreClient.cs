/*
 * Wraps the nightly-jobs management operations as a client, offering each operation as a blocking
 * call and as a Task-returning Start call, with ETag-aware Cached and StartCached forms for every
 * read. Each method builds a UriTemplate relative to the client's nightlyJobs/ base address, fills
 * a NameValueCollection with encoded path values, and collects the raw values in an ordered
 * argument list. It then picks a transport from DoInMemoryCalls: either an in-memory call
 * addressed by contract interface name and method name, or an HTTP call using GET, PUT or DELETE.
 * The Cached variants skip that check and always take the HTTP path, passing the caller's known
 * ETag. Every call sits inside a StartMark/EndMark pair on the current WebPerformanceLogger, keyed
 * by a per-call tag.
 */
using Replay.Core.Contracts.NightlyJobs;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Profiling;

namespace Replay.Core.Client
{
    /// <summary>
    /// Client for the INightlyJobsManagementCore service.
    /// </summary>
    public class NightlyJobsManagementCoreClient : ClientBase, INightlyJobsManagementCoreClient
    {
        /// <summary>
        /// The base constructor receives the given URI resolved against the relative path
        /// "nightlyJobs/", so every template below is bound under that segment. System.Uri
        /// resolution keeps the base's last segment only if the base ends in a slash: a base of
        /// &lt;root&gt;/core/ gives &lt;root&gt;/core/nightlyJobs/, while &lt;root&gt;/core gives
        /// &lt;root&gt;/nightlyJobs/. The trailing slash on "nightlyJobs/" is what lets relative
        /// templates such as "config" land beneath it rather than replace it.
        /// </summary>
        internal NightlyJobsManagementCoreClient(IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new System.Uri(uri, "nightlyJobs/"))
        {
			// Both flags are assigned only after the base constructor has finished.
			// DoInMemoryCalls is read on every non-cached call to choose between the in-memory
			// dispatch and the HTTP request.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
    
        /// <summary>
        /// Passes the current Uri, which is already scoped to nightlyJobs/, to the base class's
        /// ResetConnection overload, so callers need not know or rebuild the address.
        /// </summary>
        public void ResetConnection()
        {
            // Uses the same address the operations bind their templates against, so a reset
            // targets exactly the endpoint those calls use.
            ResetConnection(Uri);
        }

        
        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings API operation.</summary>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings for the operation.</returns>		
        public Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings GetNightlyJobsSettings()
        {

			// "config" has no variables, so binding against Uri yields the nightlyJobs/config
			// address. SetNightlyJobsSettings uses the same path with PUT.
			var template = new UriTemplate("config");
			// The collection stays empty because the template has no placeholders. BindByName is
			// still called with it, so the same binding step serves every method.
			var queryParameters = new NameValueCollection();
			// The list stays empty because the contract operation takes no parameters. It is built
			// only so the in-memory call can receive a positional argument list.
			var arguments = new List<Object>();

			
			// Chooses the transport once per call. The in-memory branch never builds an HTTP
			// address, and the HTTP branch never uses the argument list.
			if (DoInMemoryCalls)
            {
                // The logger is read from WebPerformanceLogger.Current into a local, so StartMark
                // and EndMark go to the same instance even if Current changes during the call.
                var logger = WebPerformanceLogger.Current;
				// A fresh GUID string is the tag only when the logger is a
				// WebPerformanceLoggerImplementation, which gives overlapping calls distinct tags.
				// Any other logger receives String.Empty.
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The category "WCF" and the contract-qualified operation name label the mark. The
                // in-memory and HTTP branches use the same label, so their timings appear under
                // one name.
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings()");
                				// Dispatches by the contract interface's full name and the
                				// operation name as strings, with the argument list supplying
                				// positional parameters. Renaming the contract method without
                				// updating these strings would break only this path.
                				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetNightlyJobsSettings", arguments);
								// EndMark is reached only after the in-memory call has returned
								// its result, so the mark spans the whole call.
								logger.EndMark(performanceLoggerTag);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings()");
                				// Binds the "config" template to the client's Uri and issues a
                				// GET, deserializing the response as NightlyJobsSettings.
                				var result = ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET");
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings API operation.</summary>
        /// <returns>A task that represents the asynchronous GetNightlyJobsSettings operation.</returns>		
        public Task<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings> StartGetNightlyJobsSettings()
        {

			var template = new UriTemplate("config");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings()");
                				// The Start variant returns the task from the in-memory dispatcher
                				// without awaiting it, so the calling thread continues as soon as
                				// the call has been started.
                				var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetNightlyJobsSettings", arguments);
                // The continuation closes over the captured logger and tag. Under default
                // ContinueWith options it runs whether the task succeeds, faults or is cancelled,
                // so every started mark is ended. The continuation task is discarded and not
                // returned, so a caller may see the result before EndMark has run.
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings()");
                				// Same GET on the bound "config" address as the blocking version,
                				// but the returned task represents the pending request.
                				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET");
								// The original request task is returned rather than the
								// continuation. Faults and results therefore reach the caller
								// unchanged, and the timing mark closes on its own.
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings API operation with ETag etc..</summary>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings for the operation.</returns>		
        public CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings> CachedGetNightlyJobsSettings(string knownETag)
        {

			// The cached read targets the same "config" address as GetNightlyJobsSettings. Only
			// the extra ETag differs.
			var template = new UriTemplate("config");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
            
            {				var logger = WebPerformanceLogger.Current;
				// Tagging follows the same rule as the other methods, so cached and non-cached
				// reads of this operation are distinguishable only by tag, not by label.
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings()");
                				// DoInMemoryCalls is not checked here: the cached read always goes
                				// over HTTP, passing knownETag to the three-argument
                				// ExecuteServiceCall overload. The result is wrapped as a
                				// CachedResponse rather than the bare settings.
                				var result =  ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings API operation with ETag etc..</summary>
        /// <returns>A task that represents the asynchronous GetNightlyJobsSettings operation.</returns>		
        public Task<CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>> StartCachedGetNightlyJobsSettings(string knownETag)
        {

			// The asynchronous cached form uses the same "config" address and, like the blocking
			// cached form, has no in-memory branch.
			var template = new UriTemplate("config");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			{
				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
	            logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettings()");
				// Starts the HTTP GET with knownETag. The task's result type is
				// CachedResponse<NightlyJobsSettings>, matching the method's return type.
				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
				// Ends the mark once the cached request settles in any state. The returned task is
				// still the request itself.
				result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
				return result;
			}
		}


		/// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight API operation.</summary>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings for the operation.</returns>		
        public Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings GetNightlyJobsSettingsLight()
        {

			// "configLight" is a separate, variable-free path under nightlyJobs/, but its response
			// is deserialized into the same NightlyJobsSettings type as "config".
			var template = new UriTemplate("configLight");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight()");
                				// The in-memory dispatch names "GetNightlyJobsSettingsLight", not
                				// "GetNightlyJobsSettings", so this path invokes the light
                				// operation even though the return type is shared.
                				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetNightlyJobsSettingsLight", arguments);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight()");
                				// Issues a GET on the bound configLight address. The mark label
                				// above carries the Light suffix, so its timings stay separate
                				// from the full settings read.
                				var result = ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET");
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight API operation.</summary>
        /// <returns>A task that represents the asynchronous GetNightlyJobsSettingsLight operation.</returns>		
        public Task<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings> StartGetNightlyJobsSettingsLight()
        {

			var template = new UriTemplate("configLight");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight()");
                				// Starts the light operation in memory with an empty argument
                				// list, since the operation takes no parameters.
                				var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetNightlyJobsSettingsLight", arguments);
                // Closes the timing mark after the in-memory task completes, faults or is
                // cancelled, using the tag captured when the call started.
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight()");
                				// Starts an HTTP GET on configLight. The caller owns the returned
                				// task, and the timing continuation runs beside it.
                				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight API operation with ETag etc..</summary>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings for the operation.</returns>		
        public CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings> CachedGetNightlyJobsSettingsLight(string knownETag)
        {

			// Cached light read: same configLight address, with the known ETag added to the
			// request.
			var template = new UriTemplate("configLight");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
            
            {				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight()");
                				// Always HTTP, whatever DoInMemoryCalls holds, because the cached
                				// overloads exist only in the HTTP form used here.
                				var result =  ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight API operation with ETag etc..</summary>
        /// <returns>A task that represents the asynchronous GetNightlyJobsSettingsLight operation.</returns>		
        public Task<CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>> StartCachedGetNightlyJobsSettingsLight(string knownETag)
        {

			// The asynchronous cached light read binds the same variable-free configLight
			// template.
			var template = new UriTemplate("configLight");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			{
				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
	            logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsSettingsLight()");
				// The task carries a CachedResponse built from the GET sent with knownETag.
				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
				// As in every Start method, the continuation only records timing. Its own task is
				// dropped, so any error from EndMark itself is not seen by the caller.
				result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
				return result;
			}
		}



        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings API operation.</summary>
        /// <param name="nightlyJobsConfiguration">The Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings API operation.</param>		
        public void SetNightlyJobsSettings(Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings nightlyJobsConfiguration)
        {

			// Writes to the same "config" address that GetNightlyJobsSettings reads. Only the HTTP
			// verb, PUT, tells the two apart.
			var template = new UriTemplate("config");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			
			// The settings object is the only positional argument, matching the operation's single
			// parameter for the in-memory dispatch.
			arguments.Add(nightlyJobsConfiguration);
			
			// The in-memory branch passes the settings through the argument list, while the HTTP
			// branch sends them as the request body.
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings()");
                // The non-generic overload is used because the operation returns nothing, so no
                // result is read back from the dispatcher.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetNightlyJobsSettings", arguments);
								logger.EndMark(performanceLoggerTag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings()");
                // Sends nightlyJobsConfiguration as the PUT body. The type argument names the body
                // type, and whatever the call returns is discarded because this method is void.
                ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), nightlyJobsConfiguration, "PUT");
								logger.EndMark(performanceLoggerTag);
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings API operation.</summary>
        /// <param name="nightlyJobsConfiguration">The Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings API operation.</param>
        /// <returns>A task that represents the asynchronous SetNightlyJobsSettings operation.</returns>		
        public Task StartSetNightlyJobsSettings(Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings nightlyJobsConfiguration)
        {

			var template = new UriTemplate("config");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			
			// The same single argument as the blocking version, in the same position.
			arguments.Add(nightlyJobsConfiguration);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings()");
                // The non-generic Start overload yields a plain Task, matching this method's Task
                // return type.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetNightlyJobsSettings", arguments);
                // Ends the mark when the in-memory write finishes in any state.
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetNightlyJobsSettings()");
                // The generic Start overload gives a task typed on the body, which is returned as
                // a plain Task, so the caller sees only completion or failure.
                var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsSettings>(template.BindByName(Uri, queryParameters), nightlyJobsConfiguration, "PUT");
								// Timing bookkeeping only. The PUT task returned below is the one
								// the caller observes.
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation.</summary>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation.</param>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection for the operation.</returns>		
        public Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection GetAgentNightlyJobs(string agentId)
        {

			// The {agentId} placeholder makes this a per-agent address under config/.
			// SetAgentNightlyJobs binds the same template with PUT.
			var template = new UriTemplate("config/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			// The value is passed through ParameterEncoder.Encode before it fills the {agentId}
			// placeholder. The name "agentId" must match the placeholder for BindByName to use it.
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			// The in-memory call receives the raw agentId, not the encoded form, because encoding
			// matters only for the URI.
			arguments.Add(agentId);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs()");
                				// Reads the per-agent job collection in memory, with agentId as
                				// the single positional argument.
                				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetAgentNightlyJobs", arguments);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs()");
                				// GET on config/<encoded agentId>, deserialized as
                				// NightlyJobSettingsStateCollection. For example, an agentId of a1
                				// binds to nightlyJobs/config/ followed by the encoder's output
                				// for a1.
                				var result = ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection>(template.BindByName(Uri, queryParameters), "GET");
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation.</summary>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation.</param>
        /// <returns>A task that represents the asynchronous GetAgentNightlyJobs operation.</returns>		
        public Task<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection> StartGetAgentNightlyJobs(string agentId)
        {

			var template = new UriTemplate("config/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			arguments.Add(agentId);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs()");
                				// Asynchronous in-memory read of the per-agent collection, using
                				// the same single raw argument.
                				var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetAgentNightlyJobs", arguments);
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs()");
                				// Starts the GET on the bound per-agent address. Binding happens
                				// before the request starts, so template errors surface
                				// synchronously, before any task exists.
                				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection>(template.BindByName(Uri, queryParameters), "GET");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation with ETag etc..</summary>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation.</param>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection for the operation.</returns>		
        public CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection> CachedGetAgentNightlyJobs(string agentId, string knownETag)
        {

			// The cached per-agent read binds the same config/{agentId} address as the plain read.
			var template = new UriTemplate("config/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			// Encoding is applied exactly as in the non-cached read, so both produce the same URI
			// for the same agentId.
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			// Filled for symmetry with the other methods, though the cached path below never
			// dispatches in memory.
			arguments.Add(agentId);
			
            
            {				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs()");
                				// HTTP only, with knownETag carried alongside the GET on the
                				// per-agent address.
                				var result =  ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection>(template.BindByName(Uri, queryParameters), "GET", knownETag);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation with ETag etc..</summary>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs API operation.</param>
        /// <returns>A task that represents the asynchronous GetAgentNightlyJobs operation.</returns>		
        public Task<CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection>> StartCachedGetAgentNightlyJobs(string agentId, string knownETag)
        {

			// The asynchronous cached per-agent read uses the same template and encoding as its
			// blocking twin.
			var template = new UriTemplate("config/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			arguments.Add(agentId);
			
			{
				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
	            logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentNightlyJobs()");
				// The task's result is the CachedResponse wrapper around
				// NightlyJobSettingsStateCollection.
				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobSettingsStateCollection>(template.BindByName(Uri, queryParameters), "GET", knownETag);
				// The mark ends when the cached GET settles. The returned task is the request
				// itself.
				result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
				return result;
			}
		}



        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs API operation.</summary>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs API operation.</param>		
        /// <param name="enabledJobIds">The Replay.Core.Contracts.NightlyJobs.NightlyJobIdCollection for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs API operation.</param>		
        public void SetAgentNightlyJobs(string agentId, Replay.Core.Contracts.NightlyJobs.NightlyJobIdCollection enabledJobIds)
        {

			// PUT on config/{agentId}, the same path the per-agent GET reads.
			var template = new UriTemplate("config/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			// Only agentId goes into the URI. The job id collection travels in the request body
			// instead.
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			// Argument order mirrors the method signature: agentId first, then enabledJobIds. The
			// in-memory dispatch receives them positionally in that order.
			arguments.Add(agentId);
			
			// The second positional argument, the collection of job ids to enable for the agent.
			arguments.Add(enabledJobIds);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs()");
                // Void in-memory dispatch of SetAgentNightlyJobs with the two-element argument
                // list.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetAgentNightlyJobs", arguments);
								logger.EndMark(performanceLoggerTag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs()");
                // Sends enabledJobIds as the PUT body. The type argument names the collection
                // type, and the call's return value is not used.
                ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobIdCollection>(template.BindByName(Uri, queryParameters), enabledJobIds, "PUT");
								logger.EndMark(performanceLoggerTag);
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs API operation.</summary>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs API operation.</param>
        /// <param name="enabledJobIds">The Replay.Core.Contracts.NightlyJobs.NightlyJobIdCollection for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs API operation.</param>
        /// <returns>A task that represents the asynchronous SetAgentNightlyJobs operation.</returns>		
        public Task StartSetAgentNightlyJobs(string agentId, Replay.Core.Contracts.NightlyJobs.NightlyJobIdCollection enabledJobIds)
        {

			// The asynchronous form of the per-agent write, with the same template, encoding and
			// body.
			var template = new UriTemplate("config/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			// The raw agentId goes into the in-memory list, while the encoded form goes into the
			// URI.
			arguments.Add(agentId);
			
			arguments.Add(enabledJobIds);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs()");
                // The non-generic Start overload gives the Task returned to the caller.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetAgentNightlyJobs", arguments);
                // Ends the mark for the in-memory write regardless of how it finishes.
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentNightlyJobs()");
                // Starts the PUT with enabledJobIds as the body, to the address bound from the
                // encoded agentId.
                var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobIdCollection>(template.BindByName(Uri, queryParameters), enabledJobIds, "PUT");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration API operation.</param>		
        /// <param name="settings">The Replay.Core.Contracts.NightlyJobs.NightlySettings for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration API operation.</param>		
        public void SetJobConfiguration(string jobId, Replay.Core.Contracts.NightlyJobs.NightlySettings settings)
        {

			// The {jobId} placeholder addresses one job's configuration under jobConfiguration/.
			// GetJobConfiguration reads the same path.
			var template = new UriTemplate("jobConfiguration/{jobId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			// The encoded jobId fills the placeholder. The key must match the template's variable
			// name.
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			
			// jobId comes first in the argument list, matching its position in the method
			// signature.
			arguments.Add(jobId);
			
			// settings is the second positional argument for the in-memory dispatch, and the HTTP
			// body below.
			arguments.Add(settings);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration()");
                // Void in-memory dispatch of SetJobConfiguration with jobId and settings in that
                // order.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetJobConfiguration", arguments);
								logger.EndMark(performanceLoggerTag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration()");
                // PUT of the NightlySettings body to jobConfiguration/<encoded jobId>. No result
                // is read back.
                ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), settings, "PUT");
								logger.EndMark(performanceLoggerTag);
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration API operation.</param>
        /// <param name="settings">The Replay.Core.Contracts.NightlyJobs.NightlySettings for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration API operation.</param>
        /// <returns>A task that represents the asynchronous SetJobConfiguration operation.</returns>		
        public Task StartSetJobConfiguration(string jobId, Replay.Core.Contracts.NightlyJobs.NightlySettings settings)
        {

			// The asynchronous job-level write binds the same jobConfiguration/{jobId} template.
			var template = new UriTemplate("jobConfiguration/{jobId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			
			arguments.Add(jobId);
			
			// Position matters: the settings follow jobId in the list, as they do in the
			// signature.
			arguments.Add(settings);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration()");
                // Starts the in-memory write and returns its Task directly, after attaching the
                // timing continuation below.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetJobConfiguration", arguments);
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetJobConfiguration()");
                // Starts the PUT with settings as the body. The generic task is returned as a
                // plain Task.
                var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), settings, "PUT");
								// Timing only. Faults from the PUT remain on the returned task.
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</param>		
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</param>		
        /// <param name="settings">The Replay.Core.Contracts.NightlyJobs.NightlySettings for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</param>		
        public void SetAgentJobConfiguration(string jobId, string agentId, Replay.Core.Contracts.NightlyJobs.NightlySettings settings)
        {

			// Two placeholders give an address per job and per agent. The job-level template above
			// has only {jobId}, so the two writes resolve to different addresses.
			var template = new UriTemplate("jobConfiguration/{jobId}/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			// Both placeholders are filled from encoded values. BindByName substitutes by name, so
			// the order of these two Add calls does not affect the URI.
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			// The encoded agentId fills the second path segment after the job id.
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			// Unlike the URI, the argument list is order-sensitive: jobId, then agentId, then
			// settings, as in the signature.
			arguments.Add(jobId);
			
			arguments.Add(agentId);
			
			// settings completes the three-element argument list and is also the HTTP body.
			arguments.Add(settings);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration()");
                // Void in-memory dispatch with the three positional arguments.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetAgentJobConfiguration", arguments);
								logger.EndMark(performanceLoggerTag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration()");
                // PUT of settings to jobConfiguration/<jobId>/<agentId>, both segments encoded.
                // For example, job j1 and agent a1 bind to nightlyJobs/jobConfiguration/ followed
                // by the encoded j1, a slash and the encoded a1.
                ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), settings, "PUT");
								logger.EndMark(performanceLoggerTag);
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</param>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</param>
        /// <param name="settings">The Replay.Core.Contracts.NightlyJobs.NightlySettings for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration API operation.</param>
        /// <returns>A task that represents the asynchronous SetAgentJobConfiguration operation.</returns>		
        public Task StartSetAgentJobConfiguration(string jobId, string agentId, Replay.Core.Contracts.NightlyJobs.NightlySettings settings)
        {

			// Asynchronous per-agent job write over the same two-variable template.
			var template = new UriTemplate("jobConfiguration/{jobId}/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			arguments.Add(jobId);
			
			arguments.Add(agentId);
			
			// The third positional argument, kept in the same slot as in the blocking version.
			arguments.Add(settings);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration()");
                // Starts the in-memory write with jobId, agentId and settings.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "SetAgentJobConfiguration", arguments);
                // The timing continuation, attached once the in-memory task exists.
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.SetAgentJobConfiguration()");
                // Starts the PUT on the two-segment address with settings as the body.
                var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), settings, "PUT");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation.</param>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlySettings for the operation.</returns>		
        public Replay.Core.Contracts.NightlyJobs.NightlySettings GetJobConfiguration(string jobId)
        {

			// Reads from the address that SetJobConfiguration writes to.
			var template = new UriTemplate("jobConfiguration/{jobId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			// Same encoding as the write, so a read and a write for the same jobId hit the same
			// URI.
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			
			arguments.Add(jobId);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration()");
                				// In-memory read of the job configuration, with jobId as the sole
                				// argument.
                				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetJobConfiguration", arguments);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration()");
                				// GET on jobConfiguration/<encoded jobId>, deserialized as
                				// NightlySettings.
                				var result = ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET");
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation.</param>
        /// <returns>A task that represents the asynchronous GetJobConfiguration operation.</returns>		
        public Task<Replay.Core.Contracts.NightlyJobs.NightlySettings> StartGetJobConfiguration(string jobId)
        {

			// Asynchronous job-level read with the same template.
			var template = new UriTemplate("jobConfiguration/{jobId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			
			arguments.Add(jobId);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration()");
                				// Starts the in-memory read. The task result is the
                				// NightlySettings.
                				var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetJobConfiguration", arguments);
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration()");
                				// Starts the GET and returns the request task typed on
                				// NightlySettings.
                				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation with ETag etc..</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation.</param>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlySettings for the operation.</returns>		
        public CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlySettings> CachedGetJobConfiguration(string jobId, string knownETag)
        {

			// The cached job-level read binds the same address as GetJobConfiguration.
			var template = new UriTemplate("jobConfiguration/{jobId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			
			// Kept in step with the other variants, though this path never dispatches in memory.
			arguments.Add(jobId);
			
            
            {				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration()");
                				// Always HTTP. knownETag accompanies the GET, and the result comes
                				// back as a CachedResponse wrapper.
                				var result =  ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation with ETag etc..</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration API operation.</param>
        /// <returns>A task that represents the asynchronous GetJobConfiguration operation.</returns>		
        public Task<CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlySettings>> StartCachedGetJobConfiguration(string jobId, string knownETag)
        {

			// Asynchronous cached job-level read, with the same template and encoding.
			var template = new UriTemplate("jobConfiguration/{jobId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			
			arguments.Add(jobId);
			
			{
				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
	            logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetJobConfiguration()");
				// Starts the ETag-carrying GET. The returned task's type matches the method's
				// signature.
				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
				result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
				return result;
			}
		}


        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlySettings for the operation.</returns>		
        public Replay.Core.Contracts.NightlyJobs.NightlySettings GetAgentJobConfiguration(string jobId, string agentId)
        {

			// Reads the per-agent configuration of one job from the address
			// SetAgentJobConfiguration writes.
			var template = new UriTemplate("jobConfiguration/{jobId}/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			// The agentId segment is encoded the same way as in the write, so both resolve to one
			// URI.
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			arguments.Add(jobId);
			
			// agentId follows jobId in the positional list, as the contract signature orders them.
			arguments.Add(agentId);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration()");
                				// In-memory read with jobId and agentId as the two positional
                				// arguments.
                				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetAgentJobConfiguration", arguments);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration()");
                				// GET on jobConfiguration/<jobId>/<agentId>, deserialized as
                				// NightlySettings.
                				var result = ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET");
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <returns>A task that represents the asynchronous GetAgentJobConfiguration operation.</returns>		
        public Task<Replay.Core.Contracts.NightlyJobs.NightlySettings> StartGetAgentJobConfiguration(string jobId, string agentId)
        {

			// Asynchronous per-agent job read over the two-variable template.
			var template = new UriTemplate("jobConfiguration/{jobId}/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			arguments.Add(jobId);
			
			arguments.Add(agentId);
			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration()");
                				// Starts the in-memory read. The continuation below ends the mark.
                				var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetAgentJobConfiguration", arguments);
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration()");
                				// Starts the GET on the two-segment address.
                				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation with ETag etc..</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlySettings for the operation.</returns>		
        public CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlySettings> CachedGetAgentJobConfiguration(string jobId, string agentId, string knownETag)
        {

			// The cached per-agent job read binds the same two-segment address.
			var template = new UriTemplate("jobConfiguration/{jobId}/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			arguments.Add(jobId);
			
			arguments.Add(agentId);
			
            
            {				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration()");
                				// HTTP only, with knownETag. Labelled the same as the uncached
                				// read in the timing marks.
                				var result =  ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation with ETag etc..</summary>
        /// <param name="jobId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <param name="agentId">The string for the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration API operation.</param>
        /// <returns>A task that represents the asynchronous GetAgentJobConfiguration operation.</returns>		
        public Task<CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlySettings>> StartCachedGetAgentJobConfiguration(string jobId, string agentId, string knownETag)
        {

			// Asynchronous cached per-agent job read.
			var template = new UriTemplate("jobConfiguration/{jobId}/{agentId}");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();
			queryParameters.Add("jobId", ParameterEncoder.Encode(jobId));
			queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			
			arguments.Add(jobId);
			
			arguments.Add(agentId);
			
			{
				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
	            logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetAgentJobConfiguration()");
				// Starts the two-segment GET with knownETag, yielding a
				// CachedResponse<NightlySettings> task.
				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlySettings>(template.BindByName(Uri, queryParameters), "GET", knownETag);
				result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
				return result;
			}
		}



        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.CancelNightlyJobs API operation.</summary>
        public void CancelNightlyJobs()
        {

			// An empty template binds to the client's Uri itself, so the cancel request targets
			// the nightlyJobs/ base address with no further segment.
			var template = new UriTemplate(String.Empty);
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.CancelNightlyJobs()");
                // Void in-memory dispatch of CancelNightlyJobs with an empty argument list.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "CancelNightlyJobs", arguments);
								logger.EndMark(performanceLoggerTag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.CancelNightlyJobs()");
                // The non-generic overload sends a DELETE to the base address with no body and
                // reads no result.
                ExecuteServiceCall(template.BindByName(Uri, queryParameters), "DELETE");
								logger.EndMark(performanceLoggerTag);
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.CancelNightlyJobs API operation.</summary>
        /// <returns>A task that represents the asynchronous CancelNightlyJobs operation.</returns>		
        public Task StartCancelNightlyJobs()
        {

			// The asynchronous cancel uses the same empty template, so it also binds to the base
			// address.
			var template = new UriTemplate(String.Empty);
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.CancelNightlyJobs()");
                // Starts the in-memory cancel and returns its Task once the timing continuation is
                // attached.
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "CancelNightlyJobs", arguments);
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.CancelNightlyJobs()");
                // Starts the DELETE. The plain Task reports only completion or failure.
                var result = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), "DELETE");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus API operation.</summary>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus for the operation.</returns>		
        public Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus GetNightlyJobsStatus()
        {

			// "status" is a variable-free path under nightlyJobs/, separate from config and
			// jobConfiguration.
			var template = new UriTemplate("status");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus()");
                				// In-memory status read with no arguments.
                				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetNightlyJobsStatus", arguments);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus()");
                				// GET on nightlyJobs/status, deserialized as NightlyJobsStatus.
                				var result = ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus>(template.BindByName(Uri, queryParameters), "GET");
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus API operation.</summary>
        /// <returns>A task that represents the asynchronous GetNightlyJobsStatus operation.</returns>		
        public Task<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus> StartGetNightlyJobsStatus()
        {

			// Asynchronous status read on the same status address.
			var template = new UriTemplate("status");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus()");
                				// Starts the in-memory status read and returns it after attaching
                				// the timing continuation.
                				var result = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus>("Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement", "GetNightlyJobsStatus", arguments);
                result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus()");
                				// Starts the status GET and returns the request task.
                				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus>(template.BindByName(Uri, queryParameters), "GET");
								result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
                return result;
            }
		}

        /// <summary>Gets the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus API operation with ETag etc..</summary>
        /// <returns>The Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus for the operation.</returns>		
        public CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus> CachedGetNightlyJobsStatus(string knownETag)
        {

			// The cached status read binds the same address as GetNightlyJobsStatus.
			var template = new UriTemplate("status");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
            
            {				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus()");
                				// Always HTTP. Passing knownETag lets the response be returned as
                				// a CachedResponse wrapper.
                				var result =  ExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus>(template.BindByName(Uri, queryParameters), "GET", knownETag);
								logger.EndMark(performanceLoggerTag);
                return result;
            }
		}
		
		/// <summary>Starts the Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus API operation with ETag etc..</summary>
        /// <returns>A task that represents the asynchronous GetNightlyJobsStatus operation.</returns>		
        public Task<CachedResponse<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus>> StartCachedGetNightlyJobsStatus(string knownETag)
        {

			// Asynchronous cached status read, the last of the ETag-aware reads, bound to the same
			// status address.
			var template = new UriTemplate("status");
			var queryParameters = new NameValueCollection();
			var arguments = new List<Object>();

			
			{
				var logger = WebPerformanceLogger.Current;
				var performanceLoggerTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
	            logger.StartMark(performanceLoggerTag, "WCF", "Replay.Core.Contracts.NightlyJobs.INightlyJobsManagement.GetNightlyJobsStatus()");
				// Starts the ETag-carrying GET. The next line closes the timing mark when it
				// settles, and the request task itself is returned.
				var result = StartExecuteServiceCall<Replay.Core.Contracts.NightlyJobs.NightlyJobsStatus>(template.BindByName(Uri, queryParameters), "GET", knownETag);
				result.ContinueWith(t => logger.EndMark(performanceLoggerTag));
				return result;
			}
		}



    }
}

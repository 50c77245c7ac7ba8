/*
 * Client-side proxy for rollup management: reading, setting and clearing per-agent retention
 * policies, reading and writing the core rollup configuration, validating retention policies,
 * forcing a rollup and querying granularity intervals. Each operation has a blocking method and a
 * Start method that returns a Task, and the two read operations also have Cached variants that
 * carry a known ETag. For every non-cached call, the inherited DoInMemoryCalls flag picks one of
 * two paths. One path dispatches in memory by the contract interface name, the method name and a
 * list of the raw arguments. The other binds a relative URI template under the rollup base address
 * and issues an HTTP call with a fixed verb. Every call, on either path, sits between StartMark
 * and EndMark on the current web performance logger.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Collections.Specialized;

    using Replay.Core.Contracts;
    using Replay.Core.Contracts.Rollup;
    using WCFClientBase;
    
    /// <summary>
    /// Implements IRollupManagementCoreClient on top of ClientBase, which supplies Uri,
    /// DoInMemoryCalls and the Execute/StartExecute helpers that do the actual work. The class
    /// declares no fields, and every method builds its template, URL parameters and argument list
    /// afresh, so nothing in this class carries over between calls. To add an operation, copy an
    /// existing pair and keep these in step: the template text, the placeholder keys, the in-memory
    /// method name string, the argument order and the HTTP verb.
    /// </summary>
    public class RollupManagementCoreClient : ClientBase, IRollupManagementCoreClient
    {
        internal RollupManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "rollup/"))
        {
            // Set once here and read at the start of every non-cached method to choose between
            // in-memory dispatch and HTTP; the Cached methods never consult it.
            DoInMemoryCalls = doInMemoryCalls;
            // Stored on the inherited property; no method in this class reads it.
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        /// <summary>
        /// Passes the rollup-scoped Uri, which already ends in "rollup/", to the base overload, so
        /// the reset applies to the same address that every request in this class is bound against.
        /// </summary>
        public void ResetConnection()
        {
            base.ResetConnection(Uri);
        }
        
        #region Replay.Core.Contracts.Rollup.IRollupManagement
            
        
        /// <summary>
        /// Returns the retention policy for one agent. Over HTTP this is GET
        /// rollup/agents/{agentId}; in memory it dispatches "GetAgentRetentionPolicy" with the
        /// unencoded agentId as its only argument.
        /// </summary>
        public Replay.Core.Contracts.Rollup.AgentRetentionPolicy GetAgentRetentionPolicy(System.String agentId)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            // The key must name the "{agentId}" placeholder. The URL receives the value after
            // ParameterEncoder.Encode, while the in-memory list below receives agentId exactly as
            // the caller passed it.
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            // Only the in-memory branch reads this list. Its entries follow the order of this
            // method's parameters, which is the order the in-memory call receives them in.
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            // Both branches repeat the same profiling steps; only the call between StartMark and
            // EndMark differs.
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // When the current logger is a WebPerformanceLoggerImplementation, each call gets
                // a new GUID string as its id; any other logger type gets String.Empty and no GUID
                // is created. The same id is later handed to EndMark, which is how the two marks
                // are paired.
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The mark is filed under "WCF" and named after the contract method. There is no
                // try/finally, so if the call below throws, EndMark is never reached for this id.
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetAgentRetentionPolicy()");    
                // The target is named by two strings, the interface's full name and the method
                // name. The compiler does not check them, so renaming the contract method means
                // editing them here and in every other in-memory branch.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>("Replay.Core.Contracts.Rollup.IRollupManagement", "GetAgentRetentionPolicy", methodParameters);
                performanceLogger.EndMark(profilerId);
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetAgentRetentionPolicy()");
                // BindByName substitutes the encoded agentId and produces the absolute request
                // URI. The type argument is the type the response is returned as, and no body is
                // sent with this GET.
                var result = ExecuteServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), "GET");
                performanceLogger.EndMark(profilerId);
                return result;
            }
        }
        
        /// <summary>
        /// Non-blocking form of GetAgentRetentionPolicy. It takes the same branch on
        /// DoInMemoryCalls and returns the helper's task directly, so the caller owns awaiting it
        /// and observing any fault.
        /// </summary>
        public Task<Replay.Core.Contracts.Rollup.AgentRetentionPolicy> StartGetAgentRetentionPolicy(System.String agentId)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetAgentRetentionPolicy()");
                var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>("Replay.Core.Contracts.Rollup.IRollupManagement", "GetAgentRetentionPolicy", methodParameters);
                // ContinueWith with default options runs after success, fault or cancellation, so
                // EndMark follows in every case. The continuation's own task is discarded and the
                // caller gets the original task, so an await on it can resume before EndMark has
                // run.
                task.ContinueWith(delegate (Task<Replay.Core.Contracts.Rollup.AgentRetentionPolicy> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetAgentRetentionPolicy()");
                // Same binding and verb as the blocking HTTP branch; the call is started and
                // returned without waiting.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), "GET");
                // Runs EndMark for the same captured id once the HTTP task completes, whatever its
                // outcome.
                task.ContinueWith(delegate (Task<Replay.Core.Contracts.Rollup.AgentRetentionPolicy> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
        
        /// <summary>
        /// Conditional form of the agent policy read. It has no DoInMemoryCalls branch and always
        /// goes through ExecuteServiceCall over HTTP, even when in-memory calls are enabled. The
        /// result comes wrapped in CachedResponse, and methodParameters is built but never passed
        /// on.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Rollup.AgentRetentionPolicy> CachedGetAgentRetentionPolicy(System.String agentId, String knownETag)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            // The mark name matches the non-cached GetAgentRetentionPolicy, so profiler entries
            // for the cached and plain reads cannot be told apart by name.
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetAgentRetentionPolicy()");
            // Passing knownETag as a third argument selects the ETag-aware helper overload; the
            // caller's value is forwarded unchanged.
            var result = ExecuteServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), "GET", knownETag);
            performanceLogger.EndMark(profilerId);
            return result;
        }
        
        /// <summary>
        /// Task-returning form of CachedGetAgentRetentionPolicy, likewise HTTP only and independent
        /// of DoInMemoryCalls.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>> StartCachedGetAgentRetentionPolicy(System.String agentId, String knownETag)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetAgentRetentionPolicy()");
            var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), "GET", knownETag);
            // The continuation's parameter is typed as the CachedResponse task, because that is
            // what StartExecuteServiceCall returns in this overload.
            task.ContinueWith(delegate (Task<CachedResponse<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>> t) { performanceLogger.EndMark(profilerId); });
            return task;
        }
            
        
        /// <summary>
        /// Stores a retention policy for one agent. It uses the same "agents/{agentId}" address as
        /// the read and the clear, and only the verb, PUT here, distinguishes them.
        /// </summary>
        public void SetAgentRetentionPolicy(System.String agentId, Replay.Core.Contracts.Rollup.AgentRetentionPolicy retentionPolicy)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            // Holds two entries, agentId then retentionPolicy, matching this method's parameter
            // order for the in-memory dispatch.
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            methodParameters.Add(retentionPolicy);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetAgentRetentionPolicy()");
                // Uses the non-generic in-memory helper, because the contract method returns
                // nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "SetAgentRetentionPolicy", methodParameters);
                performanceLogger.EndMark(profilerId);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetAgentRetentionPolicy()");
                // The body is retentionPolicy and the type argument matches its type. Whatever the
                // helper returns is discarded.
                ExecuteServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), retentionPolicy, "PUT");
                performanceLogger.EndMark(profilerId);
            }
        }
        
        /// <summary>
        /// Non-blocking form of SetAgentRetentionPolicy, returned as a plain Task because the
        /// operation has no result value.
        /// </summary>
        public Task StartSetAgentRetentionPolicy(System.String agentId, Replay.Core.Contracts.Rollup.AgentRetentionPolicy retentionPolicy)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            methodParameters.Add(retentionPolicy);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetAgentRetentionPolicy()");
                // The in-memory path dispatches the same method name with the same two-entry
                // argument list as the blocking version.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "SetAgentRetentionPolicy", methodParameters);
                // EndMark runs once the in-memory task finishes by any outcome; the continuation
                // is not part of the returned task.
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetAgentRetentionPolicy()");
                // The helper's task is returned as a plain Task, so any value it carries is not
                // visible to the caller.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.AgentRetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), retentionPolicy, "PUT");
                // The profiling mark closes once the PUT task completes, whichever way it ends.
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
            
        
        /// <summary>
        /// Removes the retention policy set for one agent. Over HTTP this is DELETE
        /// rollup/agents/{agentId} with no body; in memory it dispatches
        /// "ClearAgentRetentionPolicy" with agentId alone.
        /// </summary>
        public void ClearAgentRetentionPolicy(System.String agentId)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ClearAgentRetentionPolicy()");
                // Non-generic, because the contract method returns nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "ClearAgentRetentionPolicy", methodParameters);
                performanceLogger.EndMark(profilerId);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ClearAgentRetentionPolicy()");
                // Takes only the URI and the verb: there is no body, and no type argument because
                // no response value is read.
                ExecuteServiceCall(requestUriTemplate.BindByName(Uri, urlParameters), "DELETE");
                performanceLogger.EndMark(profilerId);
            }
        }
        
        /// <summary>
        /// Task-returning form of ClearAgentRetentionPolicy, with the same address, verb and
        /// in-memory arguments.
        /// </summary>
        public Task StartClearAgentRetentionPolicy(System.String agentId)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ClearAgentRetentionPolicy()");
                // Starts the in-memory clear; its task is returned after the EndMark continuation
                // is attached.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "ClearAgentRetentionPolicy", methodParameters);
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ClearAgentRetentionPolicy()");
                // Starts the DELETE without a body and returns its task unchanged.
                var task = StartExecuteServiceCall(requestUriTemplate.BindByName(Uri, urlParameters), "DELETE");
                // Closes the mark for the captured id on any completion of the DELETE task.
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
            
        
        /// <summary>
        /// Reads the core-wide rollup configuration. The address is "config" under the rollup base,
        /// and it takes no arguments on either path.
        /// </summary>
        public Replay.Core.Contracts.Rollup.RollupServiceConfiguration GetCoreRollupConfiguration()
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("config");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            // The empty list matches a contract method that takes no parameters.
            List<object> methodParameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetCoreRollupConfiguration()");    
                // In-memory dispatch of "GetCoreRollupConfiguration" with zero arguments,
                // returning the configuration object directly.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>("Replay.Core.Contracts.Rollup.IRollupManagement", "GetCoreRollupConfiguration", methodParameters);
                performanceLogger.EndMark(profilerId);
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetCoreRollupConfiguration()");
                // Plain GET with no body; the response is returned as RollupServiceConfiguration.
                var result = ExecuteServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>(requestUriTemplate.BindByName(Uri, urlParameters), "GET");
                performanceLogger.EndMark(profilerId);
                return result;
            }
        }
        
        /// <summary>
        /// Non-blocking form of GetCoreRollupConfiguration.
        /// </summary>
        public Task<Replay.Core.Contracts.Rollup.RollupServiceConfiguration> StartGetCoreRollupConfiguration()
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("config");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetCoreRollupConfiguration()");
                var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>("Replay.Core.Contracts.Rollup.IRollupManagement", "GetCoreRollupConfiguration", methodParameters);
                // EndMark runs after the in-memory task ends; the caller receives the original
                // task, not this continuation.
                task.ContinueWith(delegate (Task<Replay.Core.Contracts.Rollup.RollupServiceConfiguration> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetCoreRollupConfiguration()");
                // Starts the GET of "config" and returns its task for the caller to await.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>(requestUriTemplate.BindByName(Uri, urlParameters), "GET");
                task.ContinueWith(delegate (Task<Replay.Core.Contracts.Rollup.RollupServiceConfiguration> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
        
        /// <summary>
        /// ETag-carrying read of the core configuration. Like the other Cached methods it always
        /// uses HTTP, ignores DoInMemoryCalls and builds an argument list that it never uses.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Rollup.RollupServiceConfiguration> CachedGetCoreRollupConfiguration(String knownETag)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("config");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetCoreRollupConfiguration()");
            // Forwards knownETag unchanged and returns the CachedResponse wrapper rather than the
            // bare configuration.
            var result = ExecuteServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>(requestUriTemplate.BindByName(Uri, urlParameters), "GET", knownETag);
            performanceLogger.EndMark(profilerId);
            return result;
        }
        
        /// <summary>
        /// Task-returning form of CachedGetCoreRollupConfiguration, also HTTP only.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>> StartCachedGetCoreRollupConfiguration(String knownETag)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("config");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetCoreRollupConfiguration()");
            var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>(requestUriTemplate.BindByName(Uri, urlParameters), "GET", knownETag);
            // The continuation type matches the CachedResponse-typed task returned by the ETag
            // overload.
            task.ContinueWith(delegate (Task<CachedResponse<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>> t) { performanceLogger.EndMark(profilerId); });
            return task;
        }
            
        
        /// <summary>
        /// Writes the core rollup configuration with a PUT to "config"; in memory it dispatches
        /// "SetCoreRollupConfiguration".
        /// </summary>
        public void SetCoreRollupConfiguration(Replay.Core.Contracts.Rollup.RollupServiceConfiguration rollupConfiguration)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("config");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            // A single entry, since the contract method takes only the configuration.
            methodParameters.Add(rollupConfiguration);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetCoreRollupConfiguration()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "SetCoreRollupConfiguration", methodParameters);
                performanceLogger.EndMark(profilerId);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetCoreRollupConfiguration()");
                // Sends rollupConfiguration as the PUT body; the type argument matches the body
                // type, and the helper's return value is not used.
                ExecuteServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>(requestUriTemplate.BindByName(Uri, urlParameters), rollupConfiguration, "PUT");
                performanceLogger.EndMark(profilerId);
            }
        }
        
        /// <summary>
        /// Task-returning form of SetCoreRollupConfiguration, with the same address, body and verb.
        /// </summary>
        public Task StartSetCoreRollupConfiguration(Replay.Core.Contracts.Rollup.RollupServiceConfiguration rollupConfiguration)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("config");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(rollupConfiguration);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetCoreRollupConfiguration()");
                // In-memory dispatch uses the non-generic start helper because no value comes
                // back.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "SetCoreRollupConfiguration", methodParameters);
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.SetCoreRollupConfiguration()");
                // Starts the PUT and hands the task back as a plain Task.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.RollupServiceConfiguration>(requestUriTemplate.BindByName(Uri, urlParameters), rollupConfiguration, "PUT");
                // Ends the profiling mark whenever the PUT task finishes.
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
            
        
        /// <summary>
        /// Submits a retention policy to "validatePolicy" with no agent in scope. The parameter is
        /// named rollupConfiguration, but its type is RetentionPolicy. The method returns nothing.
        /// </summary>
        public void ValidateRetentionPolicy(Replay.Core.Contracts.Rollup.RetentionPolicy rollupConfiguration)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("validatePolicy");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(rollupConfiguration);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicy()");
                // In memory, the policy is the only argument passed to "ValidateRetentionPolicy".
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "ValidateRetentionPolicy", methodParameters);
                performanceLogger.EndMark(profilerId);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicy()");
                // Uses PUT with the policy as body; the type argument matches RetentionPolicy, and
                // any returned value is discarded.
                ExecuteServiceCall<Replay.Core.Contracts.Rollup.RetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), rollupConfiguration, "PUT");
                performanceLogger.EndMark(profilerId);
            }
        }
        
        /// <summary>
        /// Non-blocking form of ValidateRetentionPolicy, returning a plain Task.
        /// </summary>
        public Task StartValidateRetentionPolicy(Replay.Core.Contracts.Rollup.RetentionPolicy rollupConfiguration)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("validatePolicy");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(rollupConfiguration);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicy()");
                // Starts the in-memory validation; the EndMark continuation is attached before the
                // task is returned.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "ValidateRetentionPolicy", methodParameters);
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicy()");
                // Starts the PUT to "validatePolicy" and returns its task unchanged.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.RetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), rollupConfiguration, "PUT");
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
            
        
        /// <summary>
        /// Validates a policy in the context of one agent. The address
        /// "validatePolicyByAgent/{agentId}" carries the encoded id, and the body carries the
        /// policy.
        /// </summary>
        public void ValidateRetentionPolicyByAgent(System.String agentId, Replay.Core.Contracts.Rollup.RetentionPolicy rollupConfiguration)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("validatePolicyByAgent/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            // Two entries, agentId then the policy, following this method's parameter order.
            methodParameters.Add(agentId);
            methodParameters.Add(rollupConfiguration);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicyByAgent()");
                // In-memory dispatch of "ValidateRetentionPolicyByAgent" with both raw arguments.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "ValidateRetentionPolicyByAgent", methodParameters);
                performanceLogger.EndMark(profilerId);
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicyByAgent()");
                // Over HTTP the agent id reaches the service only through the URL path segment;
                // the PUT body holds the policy alone.
                ExecuteServiceCall<Replay.Core.Contracts.Rollup.RetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), rollupConfiguration, "PUT");
                performanceLogger.EndMark(profilerId);
            }
        }
        
        /// <summary>
        /// Task-returning form of ValidateRetentionPolicyByAgent.
        /// </summary>
        public Task StartValidateRetentionPolicyByAgent(System.String agentId, Replay.Core.Contracts.Rollup.RetentionPolicy rollupConfiguration)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("validatePolicyByAgent/{agentId}");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            methodParameters.Add(rollupConfiguration);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicyByAgent()");
                // Starts the in-memory validation with the two-entry list.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollup.IRollupManagement", "ValidateRetentionPolicyByAgent", methodParameters);
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ValidateRetentionPolicyByAgent()");
                // Binds the encoded agentId into the path and starts the PUT with the policy as
                // body.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.RetentionPolicy>(requestUriTemplate.BindByName(Uri, urlParameters), rollupConfiguration, "PUT");
                task.ContinueWith(delegate (Task t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
            
        
        /// <summary>
        /// Asks for a rollup of one agent and returns the Guid the service produces. Over HTTP this
        /// is POST rollup/agents/{agentId}/force; in memory it dispatches "ForceRollup".
        /// </summary>
        public System.Guid ForceRollup(System.String agentId)
        {
            
            // The extra "/force" segment keeps this POST apart from the GET, PUT and DELETE on
            // "agents/{agentId}".
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}/force");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ForceRollup()");    
                // The in-memory helper is typed on System.Guid, so the returned value is the Guid
                // itself rather than a wrapper.
                var result = ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Rollup.IRollupManagement", "ForceRollup", methodParameters);
                performanceLogger.EndMark(profilerId);
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ForceRollup()");
                // POST without a body argument; the response is returned as a Guid.
                var result = ExecuteServiceCall<System.Guid>(requestUriTemplate.BindByName(Uri, urlParameters), "POST");
                performanceLogger.EndMark(profilerId);
                return result;
            }
        }
        
        /// <summary>
        /// Non-blocking form of ForceRollup; the Guid is available from the returned task's result.
        /// </summary>
        public Task<System.Guid> StartForceRollup(System.String agentId)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("agents/{agentId}/force");
            NameValueCollection urlParameters = new NameValueCollection();
            urlParameters.Add("agentId", ParameterEncoder.Encode(agentId)); 
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(agentId);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ForceRollup()");
                var task = StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Rollup.IRollupManagement", "ForceRollup", methodParameters);
                // Ends the mark on any completion of the in-memory task, including a fault.
                task.ContinueWith(delegate (Task<System.Guid> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.ForceRollup()");
                // Starts the bodiless POST and returns its Guid-typed task.
                var task = StartExecuteServiceCall<System.Guid>(requestUriTemplate.BindByName(Uri, urlParameters), "POST");
                task.ContinueWith(delegate (Task<System.Guid> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
            
        
        /// <summary>
        /// Fetches granularity intervals for a request object. Over HTTP the request is the body of
        /// a PUT to "granularityIntervals"; in memory it is the only argument to
        /// "GetGranularityIntervals".
        /// </summary>
        public Replay.Core.Contracts.Rollup.GranularityIntervalsCollection GetGranularityIntervals(Replay.Core.Contracts.Rollup.GetGranularityIntervalsRequest getGranularityIntervalsRequest)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("granularityIntervals");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            // The whole request object is the single in-memory argument.
            methodParameters.Add(getGranularityIntervalsRequest);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetGranularityIntervals()");    
                // Returns GranularityIntervalsCollection directly from the in-memory dispatch.
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollup.GranularityIntervalsCollection>("Replay.Core.Contracts.Rollup.IRollupManagement", "GetGranularityIntervals", methodParameters);
                performanceLogger.EndMark(profilerId);
                return result;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetGranularityIntervals()");
                // This overload takes two type arguments: the first is the type the response is
                // read as, and the second is the type of the body passed after the URI.
                var result = ExecuteServiceCall<Replay.Core.Contracts.Rollup.GranularityIntervalsCollection, Replay.Core.Contracts.Rollup.GetGranularityIntervalsRequest>(requestUriTemplate.BindByName(Uri, urlParameters), getGranularityIntervalsRequest, "PUT");
                performanceLogger.EndMark(profilerId);
                return result;
            }
        }
        
        /// <summary>
        /// Task-returning form of GetGranularityIntervals, using the same body, verb and type
        /// arguments.
        /// </summary>
        public Task<Replay.Core.Contracts.Rollup.GranularityIntervalsCollection> StartGetGranularityIntervals(Replay.Core.Contracts.Rollup.GetGranularityIntervalsRequest getGranularityIntervalsRequest)
        {
            
            UriTemplate requestUriTemplate = new UriTemplate("granularityIntervals");
            NameValueCollection urlParameters = new NameValueCollection();
            
            
            List<object> methodParameters = new List<object>();
            methodParameters.Add(getGranularityIntervalsRequest);
            
            if (DoInMemoryCalls)
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetGranularityIntervals()");
                var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollup.GranularityIntervalsCollection>("Replay.Core.Contracts.Rollup.IRollupManagement", "GetGranularityIntervals", methodParameters);
                // Closes the mark after the in-memory task completes; the returned task is not the
                // continuation.
                task.ContinueWith(delegate (Task<Replay.Core.Contracts.Rollup.GranularityIntervalsCollection> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
            else
            {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var profilerId = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(profilerId, "WCF", "Replay.Core.Contracts.Rollup.IRollupManagement.GetGranularityIntervals()");
                // Starts the PUT with the request body and returns the collection-typed task
                // unchanged.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Rollup.GranularityIntervalsCollection, Replay.Core.Contracts.Rollup.GetGranularityIntervalsRequest>(requestUriTemplate.BindByName(Uri, urlParameters), getGranularityIntervalsRequest, "PUT");
                // EndMark runs once the HTTP task ends, successfully or not.
                task.ContinueWith(delegate (Task<Replay.Core.Contracts.Rollup.GranularityIntervalsCollection> t) { performanceLogger.EndMark(profilerId); });
                return task;
            }
        }
            #endregion
        
    }
}

/*
 * Exposes the agent-group operations (list groups, add or remove a group, rename a group, add or
 * remove an agent in a group) as blocking and Task-returning calls on one client. Each call first
 * checks the base class's DoInMemoryCalls flag. When it is set, the call passes the operation's
 * contract name, method name and an ordered argument list to the in-memory executor. Otherwise it
 * builds a URL under the base "agentGroups/" address and sends it with an HTTP verb through
 * ExecuteServiceCall or StartExecuteServiceCall. Every call is wrapped in a WebPerformanceLogger
 * start/end mark that is labelled with the contract method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Collections.Specialized;
using WCFClientBase;
using Replay.Profiling;
using Replay.Core.Contracts;

namespace Replay.Core.Client
{
    /// <summary>
    /// Client for the agent-groups endpoint; the base URI, the in-memory switch and the request
    /// helpers it calls all come from ClientBase.
    /// </summary>
    public class AgentsGroupsManagementCoreClient : ClientBase , IAgentsGroupsManagementCoreClient
    {
        internal AgentsGroupsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest): base(clientProxy, new Uri(uri, "agentGroups/"))
        {
            // Both flags are set after the base constructor has run, so nothing in the base
            // constructor can see their values; every later call reads DoInMemoryCalls to choose
            // its path.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        public void ResetConnection()
        {
            // Passes the already combined "agentGroups/" Uri, not the uri given to the
            // constructor, so the connection is rebuilt for this endpoint.
            ResetConnection(Uri);
        }


                
        /// <summary>
        /// Returns all groups, either from the in-memory executor or from an HTTP GET on the
        /// endpoint root. Unlike CachedGetGroups, it sends no ETag.
        /// </summary>
        public global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection GetGroups()
        {
  
            // An empty template binds to Uri itself, so the GET goes to ".../agentGroups/" with no
            // extra path segment.
            var urlTemplate = new UriTemplate(string.Empty);
            var emptyNVC = new NameValueCollection();
            // Stays empty because GetGroups takes no arguments; the list is read only on the
            // in-memory path.
            var parameters = new List<object>();

            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                // A fresh GUID is used as the mark key only when the current logger is the
                // concrete implementation; other logger types get an empty key. Start and end use
                // the same key, so concurrent calls do not mix up their marks.
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.GetGroups()");
                var resultReplInMem = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection>("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "GetGroups", parameters);
                // EndMark runs only after the call returns; if the call throws, the exception
                // propagates and this line is not reached.
                logger.EndMark(key);
                return resultReplInMem;
            }

            var performanceLogger = WebPerformanceLogger.Current;
            string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.GetGroups()");
            // BindByName joins Uri with the bound template, and the response body is read as an
            // AgentsGroupInfoCollection.
            var result = ExecuteServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection>(urlTemplate.BindByName(Uri, emptyNVC), "GET");
            performanceLogger.EndMark(markerId);
    		return result;
        
        }

        /// <summary>
        /// Task-returning form of GetGroups that follows the same branching and timing.
        /// </summary>
        public Task<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection> StartGetGroups()
        {
            var urlTemplate = new UriTemplate(string.Empty);
            var emptyNVC = new NameValueCollection();   
            var parameters = new List<object>();

            if(DoInMemoryCalls)
            {   var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.GetGroups()");
                var resultTaskInMem = StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection>("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "GetGroups", parameters);
                // The continuation runs when the task finishes, whether it succeeds, faults or is
                // cancelled, so the mark is always closed. The original task is returned, not the
                // continuation, so a caller awaiting it does not wait for EndMark.
                resultTaskInMem.ContinueWith(t => logger.EndMark(key));
                return resultTaskInMem;
            }
            
            var performanceLogger = WebPerformanceLogger.Current;
            string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.GetGroups()");
            var resultTask = StartExecuteServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection>(urlTemplate.BindByName(Uri, emptyNVC), "GET");
			// Same closing pattern as the in-memory branch: the returned task is resultTask, and
			// EndMark runs separately once it completes.
			resultTask.ContinueWith(t => performanceLogger.EndMark(markerId));
            return resultTask;
        
        }

        /// <summary>
        /// Conditional form of GetGroups: it sends knownETag and returns a CachedResponse wrapper.
        /// There is no DoInMemoryCalls branch, so this call always goes over HTTP even when
        /// in-memory calls are switched on.
        /// </summary>
        public CachedResponse<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection> CachedGetGroups(string knownETag)
        {
  
            var urlTemplate = new UriTemplate(string.Empty);
            var emptyNVC = new NameValueCollection();   
            // This list is built but never passed on, because there is no in-memory path here.
            var parameters = new List<object>();

            
            var performanceLogger = WebPerformanceLogger.Current;
            string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            // The mark uses the same label as GetGroups, so timings for cached and uncached reads
            // are recorded under one name.
            performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.GetGroups()");
            // The three-argument overload takes the ETag as its last argument; the CachedResponse
            // it returns carries the outcome back to the caller.
            var result = ExecuteServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection>(urlTemplate.BindByName(Uri, emptyNVC), "GET", knownETag);
            performanceLogger.EndMark(markerId);
    		return result;
        
        }

        /// <summary>
        /// Task-returning form of CachedGetGroups; like it, it never takes the in-memory path.
        /// </summary>
        public Task<CachedResponse<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection>> StartCachedGetGroups(string knownETag)
        {
            var urlTemplate = new UriTemplate(string.Empty);
            var emptyNVC = new NameValueCollection();   
            var parameters = new List<object>();

            var performanceLogger = WebPerformanceLogger.Current;
            string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.GetGroups()");
            var resultTask = StartExecuteServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfoCollection>(urlTemplate.BindByName(Uri, emptyNVC), "GET", knownETag);
			resultTask.ContinueWith(t => performanceLogger.EndMark(markerId));
            return resultTask;
        
        }
    		
        /// <summary>
        /// Creates a group and returns its AgentsGroupInfo, sending addGroupRequest either as the
        /// single in-memory argument or as the POST body.
        /// </summary>
        public global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfo AddGroup(global::Replay.Core.Contracts.Agents.Groups.AddAgentsGroupRequest addGroupRequest)
        {
            var urlTemplate = new UriTemplate(string.Empty);
            var emptyNVC = new NameValueCollection();
            var parameters = new List<object>();
            // The request object is the only entry in the argument list and is passed as-is to the
            // in-memory executor.
            parameters.Add(addGroupRequest);
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddGroup()");
                var resultReplInMem = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfo>("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "AddGroup", parameters);
                logger.EndMark(key);
                return resultReplInMem;
            }

            var performanceLogger = WebPerformanceLogger.Current;
            string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddGroup()");
            // The second type argument is the body type, so the request is serialized as the POST
            // body to the endpoint root, not encoded into the URL.
            var result = ExecuteServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfo, global::Replay.Core.Contracts.Agents.Groups.AddAgentsGroupRequest>(urlTemplate.BindByName(Uri, emptyNVC), addGroupRequest, "POST");
            performanceLogger.EndMark(markerId);
    		return result;
        
        }

        /// <summary>
        /// Task-returning form of AddGroup; the returned task yields the created group's
        /// AgentsGroupInfo.
        /// </summary>
        public Task<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfo> StartAddGroup(global::Replay.Core.Contracts.Agents.Groups.AddAgentsGroupRequest addGroupRequest)
        {
            var urlTemplate = new UriTemplate(string.Empty);
            var emptyNVC = new NameValueCollection();
            var parameters = new List<object>();
            parameters.Add(addGroupRequest);
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddGroup()");
                // Uses the same contract and method names as the blocking AddGroup, so both forms
                // reach the same in-memory operation.
                var resultTaskInMem = StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfo>("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "AddGroup", parameters);
                resultTaskInMem.ContinueWith(t => logger.EndMark(key));
                return resultTaskInMem;
            }
            
            var performanceLogger = WebPerformanceLogger.Current;
            string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddGroup()");
            // The same URL, verb and body as AddGroup, started asynchronously; the mark closes in
            // the continuation below.
            var resultTask = StartExecuteServiceCall<global::Replay.Core.Contracts.Agents.Groups.AgentsGroupInfo, global::Replay.Core.Contracts.Agents.Groups.AddAgentsGroupRequest>(urlTemplate.BindByName(Uri, emptyNVC), addGroupRequest, "POST");
			resultTask.ContinueWith(t => performanceLogger.EndMark(markerId));
            return resultTask;
        
        }
    		
        /// <summary>
        /// Deletes one group, identified by groupId, with an HTTP DELETE on
        /// ".../agentGroups/{groupId}".
        /// </summary>
        public void RemoveGroup(string groupId)
        {
  
            var urlTemplate = new UriTemplate("{groupId}");
            var nvc = new NameValueCollection();
            // The URL gets the ParameterEncoder.Encode form of groupId, while the in-memory list
            // below gets the raw string, so the two paths see the value in different forms.
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            
            var parameters = new List<object>();
            parameters.Add(groupId);
            
            // The void operations use if/else instead of an early return because there is no
            // result to hand back on either branch.
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveGroup()");
                // The non-generic overload is used because RemoveGroup returns nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "RemoveGroup", parameters);
                logger.EndMark(key);
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveGroup()");
                // Binding fills {groupId} by name from nvc, so each template variable needs an
                // entry with exactly that key.
                ExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "DELETE");
                performanceLogger.EndMark(markerId);
            }
        }

        /// <summary>
        /// Task-returning form of RemoveGroup; the task carries no result, only completion or
        /// failure.
        /// </summary>
        public Task StartRemoveGroup(string groupId)
        {

            var urlTemplate = new UriTemplate("{groupId}");
            var nvc = new NameValueCollection();
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            
            var parameters = new List<object>();
            parameters.Add(groupId);
            
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveGroup()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "RemoveGroup", parameters);
                // EndMark is attached as a continuation, and the original task is returned to the
                // caller.
                task.ContinueWith(t => logger.EndMark(key));
                return task;
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveGroup()");
                // Same DELETE URL as RemoveGroup, started asynchronously with the non-generic
                // helper.
                Task result = StartExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "DELETE");
                result.ContinueWith(t => performanceLogger.EndMark(markerId));
                return result;
            }
        }
    		
        /// <summary>
        /// Renames a group with a PUT whose URL carries both values, for example
        /// ".../agentGroups/{groupId}/{newName}". No request body is sent.
        /// </summary>
        public void ChangeName(string groupId, string newName)
        {
  
            var urlTemplate = new UriTemplate("{groupId}/{newName}");
            var nvc = new NameValueCollection();
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            // newName is encoded like groupId because it becomes a path segment. The raw values go
            // to the in-memory list.
            nvc.Add("newName", ParameterEncoder.Encode(newName));
            
            var parameters = new List<object>();
            // Arguments are added in the method's own order, groupId then newName, and that order
            // is what the in-memory executor receives.
            parameters.Add(groupId);
            parameters.Add(newName);
            
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.ChangeName()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "ChangeName", parameters);
                logger.EndMark(key);
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.ChangeName()");
                // The body-less ExecuteServiceCall overload is used because all of the data is
                // carried in the URL.
                ExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "PUT");
                performanceLogger.EndMark(markerId);
            }
        }

        /// <summary>
        /// Task-returning form of ChangeName that uses the same PUT URL and argument list.
        /// </summary>
        public Task StartChangeName(string groupId, string newName)
        {

            var urlTemplate = new UriTemplate("{groupId}/{newName}");
            var nvc = new NameValueCollection();
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            nvc.Add("newName", ParameterEncoder.Encode(newName));
            
            var parameters = new List<object>();
            parameters.Add(groupId);
            parameters.Add(newName);
            
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.ChangeName()");
                // The task comes straight from the in-memory executor; closing the mark happens in
                // the continuation on the next line.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "ChangeName", parameters);
                task.ContinueWith(t => logger.EndMark(key));
                return task;
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.ChangeName()");
                Task result = StartExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "PUT");
                result.ContinueWith(t => performanceLogger.EndMark(markerId));
                return result;
            }
        }
    		
        /// <summary>
        /// Adds an agent to a group with a POST to ".../agentGroups/{groupId}/{agentId}".
        /// RemoveAgent uses the same path, and only the HTTP verb tells the two operations apart.
        /// </summary>
        public void AddAgent(string groupId, string agentId)
        {
  
            var urlTemplate = new UriTemplate("{groupId}/{agentId}");
            var nvc = new NameValueCollection();
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            // Both ids are encoded for the URL; the in-memory path receives them unencoded, in the
            // order groupId then agentId.
            nvc.Add("agentId", ParameterEncoder.Encode(agentId));
            
            var parameters = new List<object>();
            parameters.Add(groupId);
            parameters.Add(agentId);
            
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddAgent()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "AddAgent", parameters);
                logger.EndMark(key);
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddAgent()");
                // POST with no body: the group and the agent are identified only by the bound
                // path.
                ExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "POST");
                performanceLogger.EndMark(markerId);
            }
        }

        /// <summary>
        /// Task-returning form of AddAgent that uses the same POST URL.
        /// </summary>
        public Task StartAddAgent(string groupId, string agentId)
        {

            var urlTemplate = new UriTemplate("{groupId}/{agentId}");
            var nvc = new NameValueCollection();
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            nvc.Add("agentId", ParameterEncoder.Encode(agentId));
            
            var parameters = new List<object>();
            parameters.Add(groupId);
            parameters.Add(agentId);
            
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddAgent()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "AddAgent", parameters);
                task.ContinueWith(t => logger.EndMark(key));
                return task;
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.AddAgent()");
                // The returned task is the service call itself; EndMark is attached as a
                // continuation and is not awaited by the caller.
                Task result = StartExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "POST");
                result.ContinueWith(t => performanceLogger.EndMark(markerId));
                return result;
            }
        }
    		
        /// <summary>
        /// Removes an agent from a group. It has the same URL shape as AddAgent but uses DELETE;
        /// for example, groupId "g1" and agentId "a7" bind to ".../agentGroups/g1/a7", with each
        /// value in the form ParameterEncoder.Encode returns.
        /// </summary>
        public void RemoveAgent(string groupId, string agentId)
        {
  
            var urlTemplate = new UriTemplate("{groupId}/{agentId}");
            var nvc = new NameValueCollection();
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            nvc.Add("agentId", ParameterEncoder.Encode(agentId));
            
            var parameters = new List<object>();
            parameters.Add(groupId);
            parameters.Add(agentId);
            
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveAgent()");
                // The in-memory operation is chosen by the name "RemoveAgent", not by the verb, so
                // on this path the in-memory executor never sees the HTTP method.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "RemoveAgent", parameters);
                logger.EndMark(key);
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveAgent()");
                // DELETE on the bound path; the mark is closed only if this call returns normally.
                ExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "DELETE");
                performanceLogger.EndMark(markerId);
            }
        }

        /// <summary>
        /// Task-returning form of RemoveAgent that uses the same template, arguments and DELETE
        /// verb.
        /// </summary>
        public Task StartRemoveAgent(string groupId, string agentId)
        {

            var urlTemplate = new UriTemplate("{groupId}/{agentId}");
            var nvc = new NameValueCollection();
            nvc.Add("groupId", ParameterEncoder.Encode(groupId));
            nvc.Add("agentId", ParameterEncoder.Encode(agentId));
            
            var parameters = new List<object>();
            parameters.Add(groupId);
            parameters.Add(agentId);
            
            if(DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                string key = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(key, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveAgent()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement", "RemoveAgent", parameters);
                // The mark closes whenever the in-memory task finishes, whatever its final state.
                task.ContinueWith(t => logger.EndMark(key));
                return task;
            }
            
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string markerId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(markerId, "WCF", "Replay.Core.Contracts.Agents.Groups.IAgentsGroupsManagement.RemoveAgent()");
                // Starts the DELETE asynchronously and returns that task directly; EndMark follows
                // in a separate continuation.
                Task result = StartExecuteServiceCall(urlTemplate.BindByName(Uri, nvc), "DELETE");
                result.ContinueWith(t => performanceLogger.EndMark(markerId));
                return result;
            }
        }
    		
		
    }
}

/*
 * Forwards remote-mount operations (add, list, list per agent, disconnect one, disconnect all,
 * disconnect all for an agent) either to an in-process service or to an HTTP endpoint, chosen by
 * DoInMemoryCalls. Each operation has a blocking form and a Task-returning Start form with the
 * same steps: build a relative UriTemplate and a name/value collection for its path variables,
 * collect the raw arguments in a list, then take one of two paths. The in-memory path passes the
 * contract name, method name and argument list to the base class. The HTTP path binds the template
 * against the base Uri and sends a POST. Both paths wrap the call in a StartMark/EndMark pair on
 * the current performance logger.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel.Web;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Core.Contracts.Mounts;
using Replay.Profiling;
namespace Replay.Core.Client
{
   /// <summary>
   /// Client for called Core WCF Service
   /// </summary>
   public class RemoteMountManagementCoreClient : ClientBase, IRemoteMountManagementCoreClient
   {
      internal RemoteMountManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, /* serviceBaseAddress */ new Uri(uri, "remoteMounts/"))
      {
         // Read by every operation below to pick the in-process or HTTP path, so it must be set
         // before the first call.
         DoInMemoryCalls = doInMemoryCalls;
         IncludeTimestampIntoRequest = includeTimestampIntoRequest;
      }

     
   
   
         /// <summary>
         /// Reset so that the service does not create a new Session (IIS scenario)
         /// </summary>
         public void ResetConnection()
         {
            // Delegates to the base overload with this client's Uri property, so the reset targets
            // the same address the calls are bound against.
            ResetConnection(Uri);
         }
   
   
         /// <summary>
         /// Adds a remote-mount.
         /// </summary>
         /// <param name="remoteMountAddRequest">Request object (see remarks)</param> 
         public void AddRemoteMount(RemoteMountAddRequest remoteMountAddRequest)
         {
            // Relative template; BindByName appends it to the base Uri, giving
            // "<base>addRemoteMount".
            var uriTemplate = new UriTemplate("addRemoteMount");
            // Stays empty because the template has no variables; the request travels as the POST
            // body instead.
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            var parameters = new List<object>();
            // The request object is the only argument the in-memory call receives, and the list
            // order follows this method's parameter order.
            parameters.Add(remoteMountAddRequest);
            if (DoInMemoryCalls)
            {
               // Fetched on each call rather than cached, so every call logs to whichever logger
               // is current at that moment.
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = String.Empty;
               // A unique GUID tag is produced only for the WebPerformanceLoggerImplementation
               // type; any other logger gets String.Empty.
               if (performanceLogger is WebPerformanceLoggerImplementation)
               {
                 tag = Guid.NewGuid().ToString();
               }
               // The label is the contract-qualified method name, identical in the blocking and
               // Start forms, so both forms' timings appear under one name.
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.AddRemoteMount()");
               // The service is addressed by contract interface name and method name strings;
               // these must match the contract exactly, because no URI or HTTP verb is involved on
               // this path.
               ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "AddRemoteMount", parameters);
               // Closes the mark opened above with the same tag; this line runs only if the call
               // returns normally.
               performanceLogger.EndMark(tag);
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.AddRemoteMount()");
               // Binds the template to an absolute address and POSTs the request object as the
               // body.
               ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), remoteMountAddRequest, "POST");
               performanceLogger.EndMark(tag);
            }
         }

         /// <summary>
         /// Adds a remote-mount.
         /// </summary>
         /// <param name="remoteMountAddRequest">Request object (see remarks)</param> 
         public Task StartAddRemoteMount(RemoteMountAddRequest remoteMountAddRequest)
         {
            // Same request shape as AddRemoteMount, but the call is started and the Task is handed
            // back without waiting.
            var uriTemplate = new UriTemplate("addRemoteMount");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            var parameters = new List<object>();
            parameters.Add(remoteMountAddRequest);
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.AddRemoteMount()");
               var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "AddRemoteMount", parameters);
               // The continuation runs whether the task succeeds, faults or is cancelled, so the
               // mark is always closed. The continuation task itself is discarded, so a caller
               // awaiting the returned task can resume before EndMark has run.
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               // Returns the original call task, not the continuation, so its fault or result
               // reaches the caller unchanged.
               return task;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.AddRemoteMount()");
               // HTTP form of the started call; the mark ends through the continuation on the next
               // line, not here.
               var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), remoteMountAddRequest, "POST");
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
         }

         /// <summary>
         /// Gets the remoteMountInfos.
         /// </summary>
         /// <returns>Service method result</returns>
         public RemoteMountInfoCollection GetRemoteMounts()
         {
            // Template has no variables; the binding is "<base>remoteMountInfos".
            var uriTemplate = new UriTemplate("remoteMountInfos");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            // Empty list because the service method takes no arguments.
            var parameters = new List<object>();
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetRemoteMounts()");
               // The generic overload returns the service result typed as
               // RemoteMountInfoCollection, which this method passes straight back.
               var ret = ExecuteInMemoryServiceCall<RemoteMountInfoCollection>("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "GetRemoteMounts", parameters);
               performanceLogger.EndMark(tag);
               return ret;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetRemoteMounts()");
               // Sends a POST with no body and reads the response as RemoteMountInfoCollection;
               // EndMark follows only after the response has been read.
               var ret = ExecuteServiceCall<RemoteMountInfoCollection>(uriTemplate.BindByName(Uri, queryParameters), "POST");
               performanceLogger.EndMark(tag);
               return ret;
            }
         }

         /// <summary>
         /// Gets the remoteMountInfos.
         /// </summary>
         /// <returns>Service method result</returns>
         public Task<RemoteMountInfoCollection> StartGetRemoteMounts()
         {
            var uriTemplate = new UriTemplate("remoteMountInfos");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            var parameters = new List<object>();
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetRemoteMounts()");
               // Task-returning in-memory form; the result is obtained by awaiting the returned
               // Task<RemoteMountInfoCollection>.
               var task = StartExecuteInMemoryServiceCall<RemoteMountInfoCollection>("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "GetRemoteMounts", parameters);
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetRemoteMounts()");
               // The HTTP read is typed through the generic argument, so the task's result is the
               // deserialized collection.
               var task = StartExecuteServiceCall<RemoteMountInfoCollection>(uriTemplate.BindByName(Uri, queryParameters), "POST");
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
         }

         /// <summary>
         /// Returns all remote-mounts of an Agent.
         /// </summary>
         /// <param name="agentId"></param>
         /// <returns>Service method result</returns>
         public RemoteMountInfoCollection GetAgentRemoteMounts(string agentId)
         {
            // The path variable {agentId} is filled by name, so the key added to queryParameters
            // below must be spelled the same way.
            var uriTemplate = new UriTemplate("getAgentRemoteMoutns/{agentId}");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            // The encoded value goes into the URI path: with agentId "A1", binding yields
            // "<base>getAgentRemoteMoutns/" followed by the encoded form of "A1".
            queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            // The in-memory path receives the raw, unencoded agentId, because no URI is built on
            // that path.
            parameters.Add(agentId);
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetAgentRemoteMounts()");
               // The method-name string given to the service differs from the URI segment; the two
               // paths are matched by different keys.
               var ret = ExecuteInMemoryServiceCall<RemoteMountInfoCollection>("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "GetAgentRemoteMounts", parameters);
               performanceLogger.EndMark(tag);
               return ret;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetAgentRemoteMounts()");
               // The agent id is carried only in the URL path; the POST has no body.
               var ret = ExecuteServiceCall<RemoteMountInfoCollection>(uriTemplate.BindByName(Uri, queryParameters), "POST");
               performanceLogger.EndMark(tag);
               return ret;
            }
         }

         /// <summary>
         /// Returns all remote-mounts of an Agent.
         /// </summary>
         /// <param name="agentId"></param>
         /// <returns>Service method result</returns>
         public Task<RemoteMountInfoCollection> StartGetAgentRemoteMounts(string agentId)
         {
            // Mirrors GetAgentRemoteMounts; the template text and variable name must stay
            // identical between the two forms.
            var uriTemplate = new UriTemplate("getAgentRemoteMoutns/{agentId}");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            // Encoded for the URI path only; the argument list below keeps the original string.
            queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            parameters.Add(agentId);
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetAgentRemoteMounts()");
               // Started in-process with the single raw agentId argument.
               var task = StartExecuteInMemoryServiceCall<RemoteMountInfoCollection>("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "GetAgentRemoteMounts", parameters);
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.GetAgentRemoteMounts()");
               // Started over HTTP; the typed result becomes the task's result.
               var task = StartExecuteServiceCall<RemoteMountInfoCollection>(uriTemplate.BindByName(Uri, queryParameters), "POST");
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
         }

         /// <summary>
         /// Disconnect the remote-mount with the id.
         /// If mount Type is empty, all remote-mounts with the id were disconnected.
         /// </summary>
         /// <param name="remoteMountItemId"></param>
         /// <param name="mountType"></param> 
         public void Disconnect(string remoteMountItemId, string mountType)
         {
            // Two path variables, each bound by name: for id "X" and mountType "T", the address is
            // "<base>disconnect/X/mountType/T" using the encoded values.
            var uriTemplate = new UriTemplate("disconnect/{remoteMountItemId}/mountType/{mountType}");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            // Every template variable needs an entry here, otherwise BindByName cannot produce an
            // address.
            queryParameters.Add("remoteMountItemId", ParameterEncoder.Encode(remoteMountItemId));
            queryParameters.Add("mountType", ParameterEncoder.Encode(mountType));
            var parameters = new List<object>();
            // The item id is added before the mount type, matching this method's parameter order
            // for the in-memory call.
            parameters.Add(remoteMountItemId);
            parameters.Add(mountType);
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.Disconnect()");
               // No return value is expected, so the non-generic overload is used.
               ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "Disconnect", parameters);
               performanceLogger.EndMark(tag);
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.Disconnect()");
               // Both values travel in the path; the POST carries no body.
               ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
               performanceLogger.EndMark(tag);
            }
         }

         /// <summary>
         /// Disconnect the remote-mount with the id.
         /// If mount Type is empty, all remote-mounts with the id were disconnected.
         /// </summary>
         /// <param name="remoteMountItemId"></param>
         /// <param name="mountType"></param> 
         public Task StartDisconnect(string remoteMountItemId, string mountType)
         {
            // Same template and keys as Disconnect, so the blocking and Start forms reach the same
            // endpoint.
            var uriTemplate = new UriTemplate("disconnect/{remoteMountItemId}/mountType/{mountType}");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            queryParameters.Add("remoteMountItemId", ParameterEncoder.Encode(remoteMountItemId));
            queryParameters.Add("mountType", ParameterEncoder.Encode(mountType));
            var parameters = new List<object>();
            parameters.Add(remoteMountItemId);
            // Argument order here must match Disconnect's so both forms pass the same positions to
            // the service.
            parameters.Add(mountType);
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.Disconnect()");
               // The in-memory disconnect is started and its Task returned; completion closes the
               // mark.
               var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "Disconnect", parameters);
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.Disconnect()");
               // The HTTP disconnect is started with no body; the data is in the bound path.
               var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
         }

         /// <summary>
         /// Disconnects all remote-mounts.
         /// </summary>
         public void DisconnectAll()
         {
            // No variables; the binding is "<base>disconnectAll".
            var uriTemplate = new UriTemplate("disconnectAll");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            // Empty because the service method takes no arguments.
            var parameters = new List<object>();
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAll()");
               // Blocks until the in-process call returns, then closes the mark.
               ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "DisconnectAll", parameters);
               performanceLogger.EndMark(tag);
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAll()");
               // POST with no body to the bound address.
               ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
               performanceLogger.EndMark(tag);
            }
         }

         /// <summary>
         /// Disconnects all remote-mounts.
         /// </summary>
         public Task StartDisconnectAll()
         {
            // Task-returning form of DisconnectAll with the same template and empty argument list.
            var uriTemplate = new UriTemplate("disconnectAll");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            var parameters = new List<object>();
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAll()");
               // The started in-memory call is returned as-is; the logging continuation is
               // attached separately.
               var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "DisconnectAll", parameters);
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAll()");
               // The HTTP call is started; EndMark is tied to its completion.
               var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
         }

         /// <summary>
         /// Disconnects all remote-mounts for an Agent.
         /// </summary>
         /// <param name="agentId"></param> 
         public void DisconnectAllForAgent(string agentId)
         {
            // The agent id fills {agentId}, giving "<base>disconnectAllForAgent/<encoded id>".
            var uriTemplate = new UriTemplate("disconnectAllForAgent/{agentId}");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            // The key must equal the template variable name for BindByName to substitute it.
            queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            // Raw agentId is the single in-memory argument.
            parameters.Add(agentId);
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAllForAgent()");
               // Contract method name "DisconnectAllForAgent" selects the service operation on the
               // in-process path.
               ExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "DisconnectAllForAgent", parameters);
               performanceLogger.EndMark(tag);
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAllForAgent()");
               // POST with the agent id carried only in the path.
               ExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
               performanceLogger.EndMark(tag);
            }
         }

         /// <summary>
         /// Disconnects all remote-mounts for an Agent.
         /// </summary>
         /// <param name="agentId"></param> 
         public Task StartDisconnectAllForAgent(string agentId)
         {
            // Same template as DisconnectAllForAgent so both forms hit one endpoint.
            var uriTemplate = new UriTemplate("disconnectAllForAgent/{agentId}");
            var queryParameters = new System.Collections.Specialized.NameValueCollection();
            queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var parameters = new List<object>();
            parameters.Add(agentId);
            if (DoInMemoryCalls)
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAllForAgent()");
               // Started in-process; the caller gets the call task, not the continuation.
               var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Mounts.IRemoteMountManagement", "DisconnectAllForAgent", parameters);
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               return task;
            }
            else
            {
               var performanceLogger = WebPerformanceLogger.Current;
               var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
               performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Mounts.IRemoteMountManagement.DisconnectAllForAgent()");
               // Started over HTTP with no body.
               var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryParameters), "POST");
               task.ContinueWith(t => performanceLogger.EndMark(tag));
               // The fault or completion of the service call surfaces through this task; the
               // logger continuation does not affect it.
               return task;
            }
         }
   }
}

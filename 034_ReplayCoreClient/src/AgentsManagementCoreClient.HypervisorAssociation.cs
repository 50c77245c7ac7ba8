using Replay.Profiling;
using WCFClientBase;
namespace Replay.Core.Client {
  using System;
  using System.Collections.Generic;
  using System.ServiceModel;
  using System.Threading.Tasks;
  using System.Collections.Specialized;



  public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient {

    #region FindAgentById
    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="agentId">Unique identifier of the agent.</param>
    /// <returns>The agent data.</returns>
    public Task<Replay.Core.Contracts.Agents.AgentInfo> StartFindAgentById(string agentId) {
      // The placeholder name in this template must match the key added to namedValues below, or
      // BindByName cannot fill the segment.
      var uriTemplate = new UriTemplate("find/{agentId}");
      var namedValues = new NameValueCollection();
      // The value is encoded only for the URI path. The in-memory path receives the raw agentId
      // through parameters.
      namedValues.Add("agentId", ParameterEncoder.Encode(agentId));

      var parameters = new List<object>();
      parameters.Add(agentId);

      // DoInMemoryCalls selects the transport. In memory, the operation is resolved by contract
      // and operation name, and no URI is built or sent.
      if (DoInMemoryCalls) {
          // The logger is read from Current once and held in a local, so the continuation ends the
          // mark on the same instance that started it, even if Current changes before the task
          // completes.
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          // Only WebPerformanceLoggerImplementation gets a fresh Guid key. Any other logger gets
          // String.Empty, which avoids creating a Guid when marks are not tracked per call.
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentById()");
          // The contract and operation names are plain strings, so renaming the service interface
          // or method requires updating them here by hand.
          var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfo>("Replay.Core.Contracts.Agents.IAgentsManagement", "FindAgentById", parameters);
          // The continuation's own task is discarded, and the original task is returned. Callers
          // see the service call's result or exception unchanged. With default options, EndMark
          // runs whether the task completes, faults or is canceled.
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentById()");
          // The template is bound against the client's base Uri, so the request goes to the
          // "find/{agentId}" path under it.
          var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, namedValues), "GET");
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
    }

    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="agentId">Unique identifier of the agent.</param>
    /// <param name="knownETag">The entity tag (ETag) known by the client (the response will only contain entity body if the entity tag of the entity on the server is different from this specified).</param>
    /// <returns>The agent data.</returns>
    public CachedResponse<Replay.Core.Contracts.Agents.AgentInfo> CachedFindAgentById(string agentId, string knownETag) {
      // The cached variants always go over HTTP. There is no DoInMemoryCalls branch, so the ETag
      // is honored only when a server answers the request.
      var uriTemplate = new UriTemplate("find/{agentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("agentId", ParameterEncoder.Encode(agentId));

      var parameters = new List<object>();
      parameters.Add(agentId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
      // StartMark and EndMark bracket the blocking call, so the mark covers the full round trip,
      // including the response to the ETag check.
      performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentById()");
      // knownETag is passed to the service call along with the GET. The returned CachedResponse
      // carries the status and metadata, so callers can tell an unchanged entity from a new body.
      var cachedResponse = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, namedValues), "GET", knownETag);
      performanceLogger.EndMark(guid);
      return cachedResponse;
    }
    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well, caching can also be performed by the client stack.
    /// </summary>
    /// <param name="agentId">Unique identifier of the agent.</param>
    /// <param name="knownETag">The entity tag (ETag) known by the client (the response will only contain entity body if the entity tag of the entity on the server is different from this specified).</param>
    /// <returns>The cached response including the status code and the additional meta data returned from the server.</returns>
    public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfo>> StartCachedFindAgentById(string agentId, string knownETag) {
      var uriTemplate = new UriTemplate("find/{agentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("agentId", ParameterEncoder.Encode(agentId));

      var parameters = new List<object>();
      parameters.Add(agentId);

      // StartMark runs when the request is started, and EndMark runs in the continuation. The mark
      // therefore spans the asynchronous wait, not just the time spent issuing the call.
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
      performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentById()");
      var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfo>(uriTemplate.BindByName(Uri, namedValues), "GET", knownETag);
      // The returned task is the service call itself, not this continuation, so awaiting it does
      // not wait for EndMark to run.
      task.ContinueWith(t => { performanceLogger.EndMark(guid); });
      return task;
    }
    #endregion // FindAgentById

    #region FindAgentsForAssociationWithHypervisor
    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="hypervisorAgentId">An hypervisorAgentId</param>
    /// <returns>The operation result.</returns>
    public Replay.Core.Contracts.Agents.AgentInfoCollection FindAgentsForAssociationWithHypervisor(string hypervisorAgentId) {
      // This route segment and the operation name passed to the in-memory call are separate
      // strings. Changing one does not change the other.
      var uriTemplate = new UriTemplate("findAgentsForAssociationWithHypervisor/{hypervisorAgentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("hypervisorAgentId", ParameterEncoder.Encode(hypervisorAgentId));

      var parameters = new List<object>();
      parameters.Add(hypervisorAgentId);

      // The synchronous overloads return the in-memory or HTTP result directly. Both branches
      // start and end the same timing mark, so the timings can be compared across transports.
      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentsForAssociationWithHypervisor()");
          // In memory, the raw hypervisorAgentId is passed as the single positional argument. Its
          // position in parameters must match the operation's parameter order.
          var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "FindAgentsForAssociationWithHypervisor", parameters);
          performanceLogger.EndMark(guid);
          return result;
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentsForAssociationWithHypervisor()");
          // Over HTTP, the id travels only in the encoded URI path. The parameters list is not
          // used on this branch.
          var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(Uri, namedValues), "GET");
          performanceLogger.EndMark(guid);
          return result;
      }
    }

    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="hypervisorAgentId">An hypervisorAgentId</param>
    /// <returns>The operation result.</returns>
    public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartFindAgentsForAssociationWithHypervisor(string hypervisorAgentId) {
      var uriTemplate = new UriTemplate("findAgentsForAssociationWithHypervisor/{hypervisorAgentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("hypervisorAgentId", ParameterEncoder.Encode(hypervisorAgentId));

      var parameters = new List<object>();
      parameters.Add(hypervisorAgentId);

      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentsForAssociationWithHypervisor()");
          // The in-memory async call still returns a Task, so callers handle both transports the
          // same way.
          var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "FindAgentsForAssociationWithHypervisor", parameters);
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentsForAssociationWithHypervisor()");
          var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(Uri, namedValues), "GET");
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
    }

    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="hypervisorAgentId">An hypervisorAgentId</param>
    /// <param name="knownETag">The entity tag (ETag) known by the client (the response will only contain entity body if the entity tag of the entity on the server is different from this specified).</param>
    /// <returns>The operation result.</returns>
    public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection> CachedFindAgentsForAssociationWithHypervisor(string hypervisorAgentId, string knownETag) {
      // Same route as the non-cached overloads, so the server treats plain and ETag-validated
      // requests as the same resource.
      var uriTemplate = new UriTemplate("findAgentsForAssociationWithHypervisor/{hypervisorAgentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("hypervisorAgentId", ParameterEncoder.Encode(hypervisorAgentId));

      var parameters = new List<object>();
      parameters.Add(hypervisorAgentId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
      performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentsForAssociationWithHypervisor()");
      var cachedResponse = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(Uri, namedValues), "GET", knownETag);
      performanceLogger.EndMark(guid);
      return cachedResponse;
    }
    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well, caching can also be performed by the client stack.
    /// </summary>
    /// <param name="hypervisorAgentId">An hypervisorAgentId</param>
    /// <param name="knownETag">The entity tag (ETag) known by the client (the response will only contain entity body if the entity tag of the entity on the server is different from this specified).</param>
    /// <returns>The cached response including the status code and the additional meta data returned from the server.</returns>
    public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection>> StartCachedFindAgentsForAssociationWithHypervisor(string hypervisorAgentId, string knownETag) {
      var uriTemplate = new UriTemplate("findAgentsForAssociationWithHypervisor/{hypervisorAgentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("hypervisorAgentId", ParameterEncoder.Encode(hypervisorAgentId));

      var parameters = new List<object>();
      parameters.Add(hypervisorAgentId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
      performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindAgentsForAssociationWithHypervisor()");
      // knownETag is forwarded with the asynchronous GET. The task's result wraps the body
      // together with the response metadata.
      var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(Uri, namedValues), "GET", knownETag);
      task.ContinueWith(t => { performanceLogger.EndMark(guid); });
      return task;
    }
    #endregion // FindAgentsForAssociationWithHypervisor

    #region FindHypervisorForAssociationWithAgent
    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="agentId">The agentId</param>
    /// <returns>The operation result.</returns>
    public Replay.Core.Contracts.Agents.AgentInfoSummary FindHypervisorForAssociationWithAgent(string agentId) {
      // The route text and the "AgentId" placeholder are used exactly as written. The key added
      // below must match the placeholder, and the route must match the server's mapping.
      var uriTemplate = new UriTemplate("findHypervisonForAssociationWithAgent/{AgentId}");
      var namedValues = new NameValueCollection();
      // The key is "AgentId", matching the template placeholder rather than the method's agentId
      // parameter name.
      namedValues.Add("AgentId", ParameterEncoder.Encode(agentId));

      var parameters = new List<object>();
      parameters.Add(agentId);

      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindHypervisorForAssociationWithAgent()");
          // The in-memory operation name here differs in spelling from the HTTP route segment.
          // Each must match its own side independently.
          var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummary>("Replay.Core.Contracts.Agents.IAgentsManagement", "FindHypervisorForAssociationWithAgent", parameters);
          performanceLogger.EndMark(guid);
          return result;
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindHypervisorForAssociationWithAgent()");
          // The result type is AgentInfoSummary, not AgentInfo, even though the lookup is keyed by
          // an agent id.
          var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummary>(uriTemplate.BindByName(Uri, namedValues), "GET");
          performanceLogger.EndMark(guid);
          return result;
      }
    }

    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="agentId">The agentId</param>
    /// <returns>The operation result.</returns>
    public Task<Replay.Core.Contracts.Agents.AgentInfoSummary> StartFindHypervisorForAssociationWithAgent(string agentId) {
      var uriTemplate = new UriTemplate("findHypervisonForAssociationWithAgent/{AgentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("AgentId", ParameterEncoder.Encode(agentId));

      var parameters = new List<object>();
      parameters.Add(agentId);

      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindHypervisorForAssociationWithAgent()");
          var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummary>("Replay.Core.Contracts.Agents.IAgentsManagement", "FindHypervisorForAssociationWithAgent", parameters);
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindHypervisorForAssociationWithAgent()");
          var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummary>(uriTemplate.BindByName(Uri, namedValues), "GET");
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
    }

    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well.
    /// </summary>
    /// <param name="agentId">The agentId</param>
    /// <param name="knownETag">The entity tag (ETag) known by the client (the response will only contain entity body if the entity tag of the entity on the server is different from this specified).</param>
    /// <returns>The operation result.</returns>
    public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummary> CachedFindHypervisorForAssociationWithAgent(string agentId, string knownETag) {
      // Identical route and key to the other overloads in this region, so all four variants
      // address the same server resource.
      var uriTemplate = new UriTemplate("findHypervisonForAssociationWithAgent/{AgentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("AgentId", ParameterEncoder.Encode(agentId));

      var parameters = new List<object>();
      parameters.Add(agentId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
      performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindHypervisorForAssociationWithAgent()");
      var cachedResponse = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummary>(uriTemplate.BindByName(Uri, namedValues), "GET", knownETag);
      performanceLogger.EndMark(guid);
      return cachedResponse;
    }
    /// <summary>
    ///   Marked as &quot;GET&quot; so that it will be possible to call this operation using GET over HTTP as well, caching can also be performed by the client stack.
    /// </summary>
    /// <param name="agentId">The agentId</param>
    /// <param name="knownETag">The entity tag (ETag) known by the client (the response will only contain entity body if the entity tag of the entity on the server is different from this specified).</param>
    /// <returns>The cached response including the status code and the additional meta data returned from the server.</returns>
    public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummary>> StartCachedFindHypervisorForAssociationWithAgent(string agentId, string knownETag) {
      var uriTemplate = new UriTemplate("findHypervisonForAssociationWithAgent/{AgentId}");
      var namedValues = new NameValueCollection();
      namedValues.Add("AgentId", ParameterEncoder.Encode(agentId));

      var parameters = new List<object>();
      parameters.Add(agentId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
      performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.FindHypervisorForAssociationWithAgent()");
      var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummary>(uriTemplate.BindByName(Uri, namedValues), "GET", knownETag);
      task.ContinueWith(t => { performanceLogger.EndMark(guid); });
      return task;
    }
    #endregion // FindHypervisorForAssociationWithAgent

    #region AssociateAgentsWithHypervisor
    /// <summary>
    ///   Marked as &quot;POST&quot; so that it will be possible to call this operation mapping the data passed in from an HTML form as well.
    /// </summary>
    /// <param name="associateAgentsRequest">The list of agents id to associate to a given hypervisor, the hypervisor to which they should be associated, and if the existing associations should be overriden.</param>
    public void AssociateAgentsWithHypervisor(Replay.Core.Contracts.Agents.AssociateAgentsRequest associateAgentsRequest) {
      // The template has no placeholders, so namedValues stays empty. The whole request travels in
      // the POST body.
      var uriTemplate = new UriTemplate("associate");
      var namedValues = new NameValueCollection();

      var parameters = new List<object>();
      // In memory, the request object is the single argument. Over HTTP, the same object is sent
      // as the body instead.
      parameters.Add(associateAgentsRequest);

      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AssociateAgentsWithHypervisor()");
          // This overload has no return value. Completion of the call is the only signal that the
          // association was applied.
          ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "AssociateAgentsWithHypervisor", parameters);
          performanceLogger.EndMark(guid);
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AssociateAgentsWithHypervisor()");
          // POST is used because the operation changes state. The request object is serialized as
          // the body, not bound into the URI.
          ExecuteServiceCall(uriTemplate.BindByName(Uri, namedValues), associateAgentsRequest, "POST");
          performanceLogger.EndMark(guid);
      }
    }

    /// <summary>
    ///   Marked as &quot;POST&quot; so that it will be possible to call this operation mapping the data passed in from an HTML form as well.
    /// </summary>
    /// <param name="associateAgentsRequest">The list of agents id to associate to a given hypervisor, the hypervisor to which they should be associated, and if the existing associations should be overriden.</param>
    public Task StartAssociateAgentsWithHypervisor(Replay.Core.Contracts.Agents.AssociateAgentsRequest associateAgentsRequest) {
      var uriTemplate = new UriTemplate("associate");
      var namedValues = new NameValueCollection();

      var parameters = new List<object>();
      parameters.Add(associateAgentsRequest);

      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AssociateAgentsWithHypervisor()");
          // The non-generic Task overload is used because the operation returns nothing. Awaiting
          // the returned task surfaces any failure of the call itself.
          var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "AssociateAgentsWithHypervisor", parameters);
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AssociateAgentsWithHypervisor()");
          // As with the synchronous overload, the request goes in the body of a POST to
          // "associate", relative to the base Uri.
          var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, namedValues), associateAgentsRequest, "POST");
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
    }
    #endregion // AssociateAgentsWithHypervisor

    #region DissociateAgentsFromHypervisor
    /// <summary>
    ///   Marked as &quot;POST&quot; so that it will be possible to call this operation mapping the data passed in from an HTML form as well.
    /// </summary>
    /// <param name="agentsIdentifiers">A list of agent's Id.</param>
    public void DissociateAgentsFromHypervisor(Replay.Common.Contracts.CollectionDataContracts.StringCollection agentsIdentifiers) {
      // There are no route variables. The list of agent ids is carried entirely in the body, so an
      // empty collection still produces a request.
      var uriTemplate = new UriTemplate("dissociate");
      var namedValues = new NameValueCollection();

      var parameters = new List<object>();
      // The whole StringCollection is passed as one argument, not spread into one argument per id.
      parameters.Add(agentsIdentifiers);

      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DissociateAgentsFromHypervisor()");
          ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "DissociateAgentsFromHypervisor", parameters);
          performanceLogger.EndMark(guid);
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DissociateAgentsFromHypervisor()");
          // The collection is serialized as the POST body. The order of the ids is kept as given
          // by the collection.
          ExecuteServiceCall(uriTemplate.BindByName(Uri, namedValues), agentsIdentifiers, "POST");
          performanceLogger.EndMark(guid);
      }
    }

    /// <summary>
    ///   Marked as &quot;POST&quot; so that it will be possible to call this operation mapping the data passed in from an HTML form as well.
    /// </summary>
    /// <param name="agentsIdentifiers">A list of agent's Id.</param>
    public Task StartDissociateAgentsFromHypervisor(Replay.Common.Contracts.CollectionDataContracts.StringCollection agentsIdentifiers) {
      var uriTemplate = new UriTemplate("dissociate");
      var namedValues = new NameValueCollection();

      var parameters = new List<object>();
      parameters.Add(agentsIdentifiers);

      if (DoInMemoryCalls) {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DissociateAgentsFromHypervisor()");
          // The in-memory dissociate call takes the same single collection argument as the HTTP
          // path's body.
          var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "DissociateAgentsFromHypervisor", parameters);
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
      else {
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string guid = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
          performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DissociateAgentsFromHypervisor()");
          // The timing mark ends in the continuation, so it records the full asynchronous call to
          // "dissociate".
          var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, namedValues), agentsIdentifiers, "POST");
          task.ContinueWith(t => { performanceLogger.EndMark(guid); });
          return task;
      }
    }
    #endregion // DissociateAgentsFromHypervisor
  }
}

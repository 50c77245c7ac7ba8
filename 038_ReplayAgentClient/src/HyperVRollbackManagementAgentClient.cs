using System;
using Replay.Agent.Contracts.HyperV.Rollback;
using Replay.Agent.Contracts.Rollback;
using Replay.Profiling;
using WCFClientBase;
using ClientBase = WCFClientBase.ClientBase;

namespace Replay.Agent.Client
{
  /// <summary>
  ///   Proxy client to fetch HyperV-Rollback management data from Replay Agent
  /// </summary>
  public class HyperVRollbackManagementAgentClient : ClientBase, IHyperVRollbackManagementAgentClient
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="HyperVRollbackManagementAgentClient" /> class.
    /// </summary>
    /// <param name="clientProxy">The client proxy.</param>
    /// <param name="uri">Client Uri.</param>
    /// <param name="doInMemoryCalls">Indicates whether to use direct in memory calls.</param>
    /// <param name="includeTimestampIntoRequest">
    ///   <para>Determines whether to include a timestamp into the request.</para>
    ///   <para>
    ///     The timestamp is included to prevent proxies from caching the response.
    ///   </para>
    /// </param>
    internal HyperVRollbackManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
      : base(clientProxy, new Uri(uri, "hyperVRollback/"))
    {
      // Fixed for the life of the instance; every method checks this flag to choose between the
      // in-memory dispatcher and the HTTP call.
      DoInMemoryCalls = doInMemoryCalls;
      // Kept for the base class; no method here reads it directly.
      IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    #region IHyperVRollbackManagementAgentClient Members

    /// <summary>
    /// Passes the instance's own base address back to the base class, so the reset targets the
    /// "hyperVRollback/" address built in the constructor.
    /// </summary>
    public void ResetConnection()
    {
      // Uri here is the combined address, not the one passed to the constructor.
      ResetConnection(Uri);
    }

    /// <summary>
    ///   Retrieves the actual rollback mount dismount status.
    /// </summary>
      public RollbackMountDismountStatus GetRollbackMountDismountStatus(String virtualMachineId)
    {
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/status/");
      // The id is encoded here, before binding, so characters that would break the path segment do
      // not reach the template raw.
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      // The in-memory path gets the raw, unencoded id. No URL is built on that path, so no
      // encoding applies.
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      // Both branches record the same mark name. A profile therefore shows one entry for this
      // operation, whichever transport served it.
      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        // Only the real logger implementation gets a fresh GUID per call, so concurrent calls
        // produce separate marks. Any other logger type receives the same fixed tag every time.
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.GetRollbackMountDismountStatus()");

        // The contract is resolved by its full interface name and method name as strings. These
        // must match the service contract exactly, or the in-memory dispatch cannot find the
        // method.
        var response = ExecuteInMemoryServiceCall<RollbackMountDismountStatus>("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "GetRollbackMountDismountStatus", methodParameters);

        // If the call throws, this line is skipped and the started mark is never ended.
        logger.EndMark(tag);

        return response;
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.GetRollbackMountDismountStatus()");

        // The status read is a plain GET with no body. The verb and path must match what the
        // agent's service maps for this operation.
        var response = ExecuteServiceCall<RollbackMountDismountStatus>(resourceUriTemplate.BindByName(Uri, parameters), "GET");

        logger.EndMark(tag);

        return response;
      }
    }

    /// <summary>
    ///   Starts retrieving the actual rollback mount dismount status.
    /// </summary>
    /// <returns>
    ///   Task which can be used to retrieve the result,
    ///   when the processing finished with <see cref="Task&amp;lt;RollbackMountDismountStatus&amp;gt;.Result" />
    /// </returns>
      public System.Threading.Tasks.Task<RollbackMountDismountStatus> StartGetRollbackMountDismountStatus(String virtualMachineId)
    {
      // Same address and parameters as the synchronous read. Only the way the result is delivered
      // differs.
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/status/");
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        // The tag is captured by the continuation below, so each task ends its own mark and not
        // one started by another call.
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.GetRollbackMountDismountStatus()");

        // The call starts here. The mark is already open at this point, so the recorded time
        // covers the whole asynchronous call.
        var task = StartExecuteInMemoryServiceCall<RollbackMountDismountStatus>("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "GetRollbackMountDismountStatus", methodParameters);

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        // The original task is returned, not the continuation. Callers observe the service result
        // or fault, and they do not wait for the end mark to be written.
        return task;
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.GetRollbackMountDismountStatus()");

        // A continuation with default options runs on success, fault or cancellation, so the mark
        // below is closed in every case.
        var task = StartExecuteServiceCall<RollbackMountDismountStatus>(resourceUriTemplate.BindByName(Uri, parameters), "GET");

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        return task;
      }
    }

    /// <summary>
    ///   Retrieves the actual rollback mount dismount status, using the known ETag for caching.
    /// </summary>
    /// <param name="virtualMachineId">The id of the virtual machine.</param>
    /// <param name="knownETag">The ETag of the already known response.</param>
    public CachedResponse<RollbackMountDismountStatus> CachedGetRollbackMountDismountStatus(String virtualMachineId, String knownETag)
    {
      // Unlike the uncached methods, this one always goes over HTTP, even when DoInMemoryCalls is
      // set.
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/status/");
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      // Built for symmetry with the other methods but not passed anywhere in this method.
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      // Initialize the performance log mark id
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

      logger.StartMark(
        tag,
        "WCF",
        "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.GetRollbackMountDismountStatus()");

      // knownETag is handed to the base call so the server can reply that the known response is
      // still current. The returned CachedResponse carries the outcome, so a null or stale tag
      // needs no special handling here.
      var response = ExecuteServiceCall<RollbackMountDismountStatus>(resourceUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

      logger.EndMark(tag);

      return response;
    }

    /// <summary>
    ///   Starts retrieving the actual rollback mount dismount status.
    /// </summary>
    /// <returns>
    ///   Task which can be used to retrieve the result,
    ///   when the processing finished with
    ///   <see cref="Task&amp;lt;CachedResponse&amp;lt;RollbackMountDismountStatus&amp;gt;&amp;gt;.Result" />
    /// </returns>
    public System.Threading.Tasks.Task<CachedResponse<RollbackMountDismountStatus>> StartCachedGetRollbackMountDismountStatus(String virtualMachineId, String knownETag)
    {
      // Like the synchronous cached read, this always uses HTTP, whatever DoInMemoryCalls says.
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/status/");
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      // Initialize the performance log mark id
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

      performanceLogger.StartMark(
        tag,
        "WCF",
        "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.GetRollbackMountDismountStatus()");

      // The mark is started before this call and closed by the continuation, so it measures the
      // full request, including any not-modified reply.
      var task = StartExecuteServiceCall<RollbackMountDismountStatus>(resourceUriTemplate.BindByName(Uri, parameters), "GET", knownETag);

      // Append end mark
      task.ContinueWith(t => performanceLogger.EndMark(tag));

      return task;
    }

    /// <summary>
    ///   Initialize rollback.
    /// </summary>
    /// <param name="request">The rollback request.</param>
    public void InitializeRollback(HyperVStartRollbackRequest request)
    {
      // The request travels as the POST body, which is why the template has no parameters to bind.
      var resourceUriTemplate = new UriTemplate("initialize/");
      // Left empty because nothing in "initialize/" needs substitution.
      var parameters = new System.Collections.Specialized.NameValueCollection { };

      // On the in-memory path the request object itself is the single argument passed to the
      // contract method.
      var methodParameters = new System.Collections.Generic.List<object> { request };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
          WebPerformanceLogger logger = WebPerformanceLogger.Current;
          string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          logger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.InitializeRollback()");

          // The name given here has no return type argument, because the contract operation
          // returns nothing.
          ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "InitializeRollback", methodParameters);

          logger.EndMark(tag);
      }
      else
      {
        // Initialize the performance log mark id
          WebPerformanceLogger logger = WebPerformanceLogger.Current;
          string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          logger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.InitializeRollback()");

          // The type argument gives the type of the request body being serialized, not a result.
          // Nothing is returned to the caller.
          ExecuteServiceCall<HyperVStartRollbackRequest>(resourceUriTemplate.BindByName(Uri, parameters), request, "POST");

          logger.EndMark(tag);
      }
    }

    /// <summary>
    ///   Starting initialize rollback.
    /// </summary>
    /// <param name="request">The rollback request.</param>
    /// <returns>
    ///   Task which can be used to retrieve the result,
    ///   when the processing finished with <see cref="Task.Result" />
    /// </returns>
    public System.Threading.Tasks.Task StartInitializeRollback(HyperVStartRollbackRequest request)
    {
      // Same endpoint and body as InitializeRollback. Only the completion model differs.
      var resourceUriTemplate = new UriTemplate("initialize/");
      var parameters = new System.Collections.Specialized.NameValueCollection { };

      var methodParameters = new System.Collections.Generic.List<object> { request };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          performanceLogger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.InitializeRollback()");

          // The mark stays open until the task finishes, not just until this method returns.
          var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "InitializeRollback", methodParameters);

          // Append end mark
          task.ContinueWith(t => performanceLogger.EndMark(tag));

          return task;
      }
      else
      {
        // Initialize the performance log mark id
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          performanceLogger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.InitializeRollback()");

          // The request is posted as the body. Faults surface through the returned task, not as
          // exceptions from this method.
          var task = StartExecuteServiceCall<HyperVStartRollbackRequest>(resourceUriTemplate.BindByName(Uri, parameters), request, "POST");

          // Append end mark
          task.ContinueWith(t => performanceLogger.EndMark(tag));

          return task;
      }
    }

    /// <summary>
    ///   Starts a rollback.
    /// </summary>
    /// <param name="request">The rollback request.</param>
    public void StartRollback(HyperVStartRollbackRequest request)
    {
      // An empty template binds to the base address itself, so starting a rollback posts directly
      // to ".../hyperVRollback/". It is told apart from initialization only by path.
      var resourceUriTemplate = new UriTemplate(String.Empty);
      var parameters = new System.Collections.Specialized.NameValueCollection { };

      // The same request type as InitializeRollback is sent. The service tells the two steps apart
      // by path or method name, not by payload.
      var methodParameters = new System.Collections.Generic.List<object> { request };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
          WebPerformanceLogger logger = WebPerformanceLogger.Current;
          string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          logger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.StartRollback()");

          // The string must name the contract's StartRollback method. Initialization and start
          // share a payload, so a wrong name here would silently run the other step.
          ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "StartRollback", methodParameters);

          logger.EndMark(tag);
      }
      else
      {
        // Initialize the performance log mark id
          WebPerformanceLogger logger = WebPerformanceLogger.Current;
          string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          logger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.StartRollback()");

          // POST to the bare base address. Changing the constructor's "hyperVRollback/" segment
          // changes this endpoint too.
          ExecuteServiceCall<HyperVStartRollbackRequest>(resourceUriTemplate.BindByName(Uri, parameters), request, "POST");

          logger.EndMark(tag);
      }
    }

    /// <summary>
    ///   Starts starting a rollback.
    /// </summary>
    /// <param name="request">The rollback request.</param>
    /// <returns>
    ///   Task which can be used to retrieve the result,
    ///   when the processing finished with <see cref="Task.Result" />
    /// </returns>
    public System.Threading.Tasks.Task StartStartRollback(HyperVStartRollbackRequest request)
    {
      // Like StartRollback, this targets the base address through an empty template.
      var resourceUriTemplate = new UriTemplate(String.Empty);
      var parameters = new System.Collections.Specialized.NameValueCollection { };

      var methodParameters = new System.Collections.Generic.List<object> { request };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          performanceLogger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.StartRollback()");

          var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "StartRollback", methodParameters);

          // Append end mark
          task.ContinueWith(t => performanceLogger.EndMark(tag));

          return task;
      }
      else
      {
        // Initialize the performance log mark id
          WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
          string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

          performanceLogger.StartMark(
            tag,
            "WCF",
            "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.StartRollback()");

          // The returned task completes when the agent has accepted the request. What that means
          // for the rollback's own progress is up to the service.
          var task = StartExecuteServiceCall<HyperVStartRollbackRequest>(resourceUriTemplate.BindByName(Uri, parameters), request, "POST");

          // Append end mark
          task.ContinueWith(t => performanceLogger.EndMark(tag));

          return task;
      }
    }

    /// <summary>
    ///   Commits a current rollback.
    /// </summary>
    /// <param name="virtualMachineId">The id of the current rollbacks virtual machine.</param>
    public void CommitRollback(String virtualMachineId)
    {
      // The id selects which machine's rollback to commit. The payload is empty, and the path
      // alone carries the target.
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/commit/");
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      // Both branches pass the same id. The HTTP branch uses the encoded copy and the in-memory
      // branch uses the raw one.
      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CommitRollback()");

        ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "CommitRollback", methodParameters);

        logger.EndMark(tag);
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CommitRollback()");

        // POST without a body or result type. Only the verb and the "/commit/" path tell commit
        // apart from the status and cancel calls that share the id prefix.
        ExecuteServiceCall(resourceUriTemplate.BindByName(Uri, parameters), "POST");

        logger.EndMark(tag);
      }
    }

    /// <summary>
    ///   Starts committing a current rollback.
    /// </summary>
    /// <param name="virtualMachineId">The id of the current rollbacks virtual machine.</param>
    /// <returns>
    ///   Task which can be used to retrieve the result,
    ///   when the processing finished with <see cref="Task.Result" />
    /// </returns>
    public System.Threading.Tasks.Task StartCommitRollback(String virtualMachineId)
    {
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/commit/");
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CommitRollback()");

        var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "CommitRollback", methodParameters);

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        return task;
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CommitRollback()");

        // The untyped overload is used, so the task carries no result value.
        var task = StartExecuteServiceCall(resourceUriTemplate.BindByName(Uri, parameters), "POST");

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        return task;
      }
    }

    /// <summary>
    ///   Cancels a current rollback.
    /// </summary>
    /// <param name="virtualMachineId">The id of the current rollbacks virtual machine.</param>
    public void CancelRollback(String virtualMachineId)
    {
      // Cancel shares the "{virtualMachineId}/" prefix with status and commit, and is told apart
      // by its last segment and its verb.
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/cancel/");
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CancelRollback()");

        ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "CancelRollback", methodParameters);

        logger.EndMark(tag);
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CancelRollback()");

        // Cancel is sent as DELETE, unlike commit's POST on a sibling path. Both the verb and the
        // path must match the service mapping.
        ExecuteServiceCall(resourceUriTemplate.BindByName(Uri, parameters), "DELETE");

        logger.EndMark(tag);
      }
    }

    /// <summary>
    ///   Starts cancelling a current rollback.
    /// </summary>
    /// <param name="virtualMachineId">The id of the current rollbacks virtual machine.</param>
    /// <returns>
    ///   Task which can be used to retrieve the result,
    ///   when the processing finished with <see cref="Task.Result" />
    /// </returns>
    public System.Threading.Tasks.Task StartCancelRollback(String virtualMachineId)
    {
      var resourceUriTemplate = new UriTemplate("{virtualMachineId}/cancel/");
      var parameters = new System.Collections.Specialized.NameValueCollection { { "virtualMachineId", ParameterEncoder.Encode(virtualMachineId) } };
      var methodParameters = new System.Collections.Generic.List<object> { virtualMachineId };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CancelRollback()");

        var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "CancelRollback", methodParameters);

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        return task;
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.CancelRollback()");

        // DELETE, as in the synchronous cancel. The task faults if the service rejects the
        // request.
        var task = StartExecuteServiceCall(resourceUriTemplate.BindByName(Uri, parameters), "DELETE");

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        return task;
      }
    }

    /// <summary>
    ///   Determinates the Replay Engine connection address automatically.
    /// </summary>
    public void DeterminateAutomaticallyAcquiringReplayEngineAddress()
    {
      // This template has no trailing slash, unlike the others. It binds to
      // ".../hyperVRollback/determinateAutomaticallyAcquiringReplayEngineAddress" exactly.
      var resourceUriTemplate = new UriTemplate("determinateAutomaticallyAcquiringReplayEngineAddress");
      var parameters = new System.Collections.Specialized.NameValueCollection { };

      // The operation takes no arguments, so the in-memory call receives an empty list.
      var methodParameters = new System.Collections.Generic.List<object> { };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");

          ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "DeterminateAutomaticallyAcquiringReplayEngineAddress", methodParameters);

        logger.EndMark(tag);
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        logger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");

        // Sent as GET although the caller gets no value back. Any result of the address lookup
        // stays with the agent.
        ExecuteServiceCall(resourceUriTemplate.BindByName(Uri, parameters), "GET");

        logger.EndMark(tag);
      }
    }

    /// <summary>
    ///   Starting to determinate the Replay Engine connection address automatically.
    /// </summary>
    /// <returns>
    ///   Task which can be used to retrieve the result,
    ///   when the processing finished with <see cref="Task.Result" />
    /// </returns>
    public System.Threading.Tasks.Task StartDeterminateAutomaticallyAcquiringReplayEngineAddress()
    {
      // Same endpoint as the synchronous version. The spelling must match the service route
      // exactly.
      var resourceUriTemplate = new UriTemplate("determinateAutomaticallyAcquiringReplayEngineAddress");
      var parameters = new System.Collections.Specialized.NameValueCollection { };

      var methodParameters = new System.Collections.Generic.List<object> { };

      if (DoInMemoryCalls)
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");

          var task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement", "DeterminateAutomaticallyAcquiringReplayEngineAddress", methodParameters);

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        return task;
      }
      else
      {
        // Initialize the performance log mark id
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

        performanceLogger.StartMark(
          tag,
          "WCF",
          "Replay.Agent.Contracts.HyperV.Rollback.IHyperVRollbackManagement.DeterminateAutomaticallyAcquiringReplayEngineAddress()");

        // GET with no result type. The task only signals completion or failure.
        var task = StartExecuteServiceCall(resourceUriTemplate.BindByName(Uri, parameters), "GET");

        // Append end mark
        task.ContinueWith(t => performanceLogger.EndMark(tag));

        return task;
      }
    }

    #endregion
  }
}

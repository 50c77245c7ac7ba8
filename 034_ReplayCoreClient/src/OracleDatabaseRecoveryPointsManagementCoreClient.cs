/*
 * Client-side proxy for the Oracle database recovery point operations: listing an agent's recovery
 * points, listing them for one repository and agent, deleting an agent's points, and deleting a
 * chain from one recovery point. Each operation has a blocking form and a Task-returning Start
 * form, and the two listings also have Cached forms that take a known ETag. Every request method
 * first builds a relative URI template and a map of encoded path values. If the inherited
 * DoInMemoryCalls flag is set and the method is not a Cached one, it then dispatches in process by
 * contract interface name and method name, passing the raw arguments. Otherwise it binds the
 * template against the client's service Uri and sends an HTTP request through the base class. Each
 * call is bracketed by StartMark and EndMark on the current web performance logger, and the mark
 * is closed when the call returns, throws, or its task completes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Core.Contracts.Oracle.OracleDatabaseRecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Profiling;

namespace Replay.Core.Client
{
  /// <summary>
  /// Instances can be created only inside this assembly, through the internal constructor. All
  /// state lives in the inherited Uri and the two flags set there; the methods keep no fields of
  /// their own, so each call stands alone.
  /// </summary>
  public class OracleDatabaseRecoveryPointsManagementCoreClient : ClientBase, IOracleDatabaseRecoveryPointsManagementCoreClient
  {
    /// <summary>
    /// Resolves "oracleDatabaseRecoveryPoints/" against the supplied uri by standard relative-URI
    /// rules. If the incoming base ends in a slash, the segment is appended, so ".../core/" becomes
    /// ".../core/oracleDatabaseRecoveryPoints/". Without that slash the last segment is replaced,
    /// so ".../core" would become ".../oracleDatabaseRecoveryPoints/".
    /// </summary>
    internal OracleDatabaseRecoveryPointsManagementCoreClient(global::WCFClientBase.IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
      : base(clientProxy, new Uri(uri, "oracleDatabaseRecoveryPoints/"))
    {
      // Copies both flags onto inherited properties. Each non-Cached request method below reads
      // DoInMemoryCalls to choose between in-process dispatch and HTTP.
      DoInMemoryCalls                = doInMemoryCalls;
      IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    public void ResetConnection()
    {
      // Passes the combined service Uri built in the constructor to the base reset, not the
      // caller's original address.
      base.ResetConnection(Uri);
    }

    
    /// <summary>
    /// Blocking fetch of all Oracle database recovery point summaries for one agent. With
    /// DoInMemoryCalls set, the result comes from in-process dispatch and the HTTP branch is never
    /// reached. Otherwise a GET goes to agents/{agentId}/allOracleDatabaseRPs under the service
    /// Uri. Exceptions from either branch reach the caller after the performance mark is closed.
    /// </summary>
    public OracleDatabaseRecoveryPointSummaryInfoCollection GetAllOracleDatabaseRecoveryPoints(string agentId)
    {
      UriTemplate             uriTemplate   = new UriTemplate("agents/{agentId}/allOracleDatabaseRPs");
      NameValueCollection     pathVariables = new NameValueCollection();
      // The path copy of agentId goes through ParameterEncoder before binding, while the in-memory
      // list below keeps the raw string. The two transports therefore receive differently prepared
      // values from the same argument.
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      // Holds the arguments for in-process dispatch, in the same order as the method's parameters.
      // Only the in-memory branch reads this list.
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(agentId);
   
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        // A new GUID tag is made only when the current logger is a
        // WebPerformanceLoggerImplementation; any other logger gets an empty tag. The same tag
        // value is passed to both StartMark and EndMark so the two calls pair up.
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
        // The label joins the contract interface's full name with the method name. The Start and
        // Cached variants of this operation reuse the same label, so their timings are reported
        // under one name.
        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetAllOracleDatabaseRecoveryPoints()" );
  
        // try/finally makes EndMark run whether the in-memory call returns or throws, so no mark
        // is left open.
        try
        {
          // The target is named by strings, so the compiler does not catch a renamed contract
          // interface or method; the mismatch would surface only when this call runs.
          return ExecuteInMemoryServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "GetAllOracleDatabaseRecoveryPoints", methodCallParameters );
        }
        finally
        {
          performanceLogger.EndMark( tag );
        }
      }

      // Reached only when DoInMemoryCalls is false. The logger and tag are fetched again here
      // because the ones above are scoped to the in-memory block.
      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetAllOracleDatabaseRecoveryPoints()" );

      try
      {
        // BindByName puts the encoded agentId into the template relative to the service Uri, then
        // ExecuteServiceCall issues the GET and returns its typed result.
        return ExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET");
      }
      finally
      {
        webPerformanceLogger.EndMark( performanceTag );
      }
    }
  
    /// <summary>
    /// Task-returning form of the agent-wide listing. The mark opened here is closed asynchronously
    /// when the returned task finishes, or at once if starting the call throws before a task
    /// exists.
    /// </summary>
    public Task<OracleDatabaseRecoveryPointSummaryInfoCollection> StartGetAllOracleDatabaseRecoveryPoints(string agentId)
    {
      UriTemplate                                    uriTemplate   = new UriTemplate("agents/{agentId}/allOracleDatabaseRPs");
      NameValueCollection                            pathVariables = new NameValueCollection();
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(agentId);
    
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetAllOracleDatabaseRecoveryPoints()" );

        try
        {
          // Starts the in-process call with the raw agentId and receives a task instead of a
          // result, so this method returns before the work finishes.
          var task = StartExecuteInMemoryServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "GetAllOracleDatabaseRecoveryPoints", methodCallParameters );

          // ContinueWith with no options runs after the task completes in any state (success,
          // fault or cancellation), so the mark is closed in each case. The lambda captures this
          // performanceLogger instance, so EndMark reaches the same logger that StartMark used
          // even if WebPerformanceLogger.Current differs by then.
          task.ContinueWith
          (
            ( t ) =>
            {
              performanceLogger.EndMark( tag );
            }
          );
        
          // Returns the original task, not the continuation, so callers see its own result,
          // exception or cancellation. Nothing waits for the EndMark continuation, which may still
          // be running after a caller's await resumes.
          return task;
        }
        catch
        {
          // Handles synchronous failures while starting the call. EndMark runs here because no
          // continuation was attached, and the bare throw rethrows with the original stack trace.
          performanceLogger.EndMark( tag );

          throw;
        }
      }

      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetAllOracleDatabaseRecoveryPoints()" );

      try
      {
        // HTTP counterpart of the in-memory start: the encoded path is bound to the service Uri
        // and a GET is started without blocking.
        var task = StartExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET");

        // Same completion hook as the in-memory branch, capturing this branch's own logger and
        // tag.
        task.ContinueWith
        (
          ( t ) =>
          {
            webPerformanceLogger.EndMark( performanceTag );
          }
        );
        
        return task;
      }
      catch
      {
        webPerformanceLogger.EndMark( performanceTag );

        throw;
      }
    }

    
    /// <summary>
    /// ETag-aware fetch of the agent-wide listing. Unlike the plain form it never checks
    /// DoInMemoryCalls, so it goes over HTTP even when in-memory calls are enabled.
    /// </summary>
    public CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection> CachedGetAllOracleDatabaseRecoveryPoints(string agentId, string knownETag)
    {
      UriTemplate             uriTemplate   = new UriTemplate("agents/{agentId}/allOracleDatabaseRPs");
      NameValueCollection     pathVariables = new NameValueCollection();
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(agentId);
   
      var performanceLogger                = WebPerformanceLogger.Current;
      var performanceTag                   = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
     
      performanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetAllOracleDatabaseRecoveryPoints()" );

      try
      {
        // Passing knownETag selects the three-argument ExecuteServiceCall, whose result is a
        // CachedResponse wrapping the type argument, not the bare collection.
        return ExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET", knownETag);
      }
      finally
      {
        performanceLogger.EndMark( performanceTag );
      }
    }
  
    /// <summary>
    /// Asynchronous ETag-aware listing. Like its blocking twin it skips the DoInMemoryCalls check
    /// entirely. The mark is closed by the continuation, or by the catch block if starting fails.
    /// </summary>
    public Task<CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection>> StartCachedGetAllOracleDatabaseRecoveryPoints(string agentId, string knownETag)
    {
      UriTemplate                                    uriTemplate   = new UriTemplate("agents/{agentId}/allOracleDatabaseRPs");
      NameValueCollection                            pathVariables = new NameValueCollection();
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(agentId);
    
      var performanceLogger = WebPerformanceLogger.Current;
      var performanceTag                      = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
     
      performanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetAllOracleDatabaseRecoveryPoints()" );

      try
      {
        // The type argument is the bare collection, yet the task carries a CachedResponse of it;
        // that is how the knownETag overload of StartExecuteServiceCall is typed.
        var task = StartExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET", knownETag);

        task.ContinueWith
        (
          ( t ) =>
          {
            performanceLogger.EndMark( performanceTag );
          }
        );
        
        return task;
      }
      catch
      {
        performanceLogger.EndMark( performanceTag );

        throw;
      }
    }

    
    /// <summary>
    /// Blocking listing scoped to one repository and one agent. The path has two variables, each
    /// encoded separately, and the in-memory branch passes both raw.
    /// </summary>
    public OracleDatabaseRecoveryPointSummaryInfoCollection GetOracleDatabaseRecoveryPointsByRepository(string repositoryId, string agentId)
    {
      // The variable names in braces must match the keys added to pathVariables below, because
      // BindByName looks values up by name, and a missing key makes it fail.
      UriTemplate             uriTemplate   = new UriTemplate("repositories/{repositoryId}/agents/{agentId}/oracleDatabaseRPs");
      NameValueCollection     pathVariables = new NameValueCollection();
      pathVariables.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      // Built in this method's parameter order, repositoryId then agentId. That order is the only
      // ordering information the in-memory call receives, since the list carries no names.
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(repositoryId);
      methodCallParameters.Add(agentId);
   
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetOracleDatabaseRecoveryPointsByRepository()" );
  
        try
        {
          // In-process dispatch with both raw ids; the finally below closes the mark whatever the
          // outcome.
          return ExecuteInMemoryServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "GetOracleDatabaseRecoveryPointsByRepository", methodCallParameters );
        }
        finally
        {
          performanceLogger.EndMark( tag );
        }
      }

      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetOracleDatabaseRecoveryPointsByRepository()" );

      try
      {
        // Both encoded ids go into the two-variable template before the GET is sent.
        return ExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET");
      }
      finally
      {
        webPerformanceLogger.EndMark( performanceTag );
      }
    }
  
    /// <summary>
    /// Non-blocking listing for a repository and agent. The performance mark stays open until the
    /// returned task completes, and a throw before the task exists closes it in the catch.
    /// </summary>
    public Task<OracleDatabaseRecoveryPointSummaryInfoCollection> StartGetOracleDatabaseRecoveryPointsByRepository(string repositoryId, string agentId)
    {
      UriTemplate                                    uriTemplate   = new UriTemplate("repositories/{repositoryId}/agents/{agentId}/oracleDatabaseRPs");
      NameValueCollection                            pathVariables = new NameValueCollection();
      pathVariables.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(repositoryId);
      methodCallParameters.Add(agentId);
    
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetOracleDatabaseRecoveryPointsByRepository()" );

        try
        {
          // Starts in process with the raw repositoryId and agentId; the task is returned
          // unchanged once the EndMark continuation is attached.
          var task = StartExecuteInMemoryServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "GetOracleDatabaseRecoveryPointsByRepository", methodCallParameters );

          task.ContinueWith
          (
            ( t ) =>
            {
              performanceLogger.EndMark( tag );
            }
          );
        
          return task;
        }
        catch
        {
          performanceLogger.EndMark( tag );

          throw;
        }
      }

      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetOracleDatabaseRecoveryPointsByRepository()" );

      try
      {
        // Binds both encoded ids and starts the GET; the continuation below closes the mark when
        // the task completes.
        var task = StartExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET");

        task.ContinueWith
        (
          ( t ) =>
          {
            webPerformanceLogger.EndMark( performanceTag );
          }
        );
        
        return task;
      }
      catch
      {
        webPerformanceLogger.EndMark( performanceTag );

        throw;
      }
    }

    
    /// <summary>
    /// ETag-aware listing for a repository and agent. It uses HTTP whatever DoInMemoryCalls holds,
    /// and passes knownETag to the three-argument ExecuteServiceCall, whose result type is
    /// CachedResponse.
    /// </summary>
    public CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection> CachedGetOracleDatabaseRecoveryPointsByRepository(string repositoryId, string agentId, string knownETag)
    {
      UriTemplate             uriTemplate   = new UriTemplate("repositories/{repositoryId}/agents/{agentId}/oracleDatabaseRPs");
      NameValueCollection     pathVariables = new NameValueCollection();
      pathVariables.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(repositoryId);
      methodCallParameters.Add(agentId);
   
      var performanceLogger                = WebPerformanceLogger.Current;
      var performanceTag                   = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
     
      performanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetOracleDatabaseRecoveryPointsByRepository()" );

      try
      {
        return ExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET", knownETag);
      }
      finally
      {
        performanceLogger.EndMark( performanceTag );
      }
    }
  
    /// <summary>
    /// Asynchronous ETag-aware form for a repository and agent; it is HTTP-only, like the other
    /// Cached methods.
    /// </summary>
    public Task<CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection>> StartCachedGetOracleDatabaseRecoveryPointsByRepository(string repositoryId, string agentId, string knownETag)
    {
      UriTemplate                                    uriTemplate   = new UriTemplate("repositories/{repositoryId}/agents/{agentId}/oracleDatabaseRPs");
      NameValueCollection                            pathVariables = new NameValueCollection();
      pathVariables.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(repositoryId);
      methodCallParameters.Add(agentId);
    
      var performanceLogger = WebPerformanceLogger.Current;
      var performanceTag                      = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
     
      performanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.GetOracleDatabaseRecoveryPointsByRepository()" );

      try
      {
        var task = StartExecuteServiceCall<OracleDatabaseRecoveryPointSummaryInfoCollection>(uriTemplate.BindByName(Uri, pathVariables), "GET", knownETag);

        task.ContinueWith
        (
          ( t ) =>
          {
            performanceLogger.EndMark( performanceTag );
          }
        );
        
        return task;
      }
      catch
      {
        performanceLogger.EndMark( performanceTag );

        throw;
      }
    }

    
    /// <summary>
    /// Requests removal of an agent's Oracle database recovery points and returns the shared
    /// DeleteRecoveryPointsResponse type from the RecoveryPoints contracts. In-memory dispatch
    /// passes only the raw agentId.
    /// </summary>
    public DeleteRecoveryPointsResponse DeleteOracleDatabaseRecoveryPointsForAgent(string agentId)
    {
      // This path has no "all" prefix and ends in a delete segment, so it is a different resource
      // from agents/{agentId}/allOracleDatabaseRPs even though both take only agentId.
      UriTemplate             uriTemplate   = new UriTemplate("agents/{agentId}/oracleDatabaseRPs/delete");
      NameValueCollection     pathVariables = new NameValueCollection();
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(agentId);
   
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsForAgent()" );
  
        try
        {
          // Dispatches in process under the delete method's name; no HTTP verb applies on this
          // branch.
          return ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "DeleteOracleDatabaseRecoveryPointsForAgent", methodCallParameters );
        }
        finally
        {
          performanceLogger.EndMark( tag );
        }
      }

      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsForAgent()" );

      try
      {
        // Uses the DELETE verb on a path that also ends in /delete, unlike the GET used by the
        // listings.
        return ExecuteServiceCall<DeleteRecoveryPointsResponse>(uriTemplate.BindByName(Uri, pathVariables), "DELETE");
      }
      finally
      {
        webPerformanceLogger.EndMark( performanceTag );
      }
    }
  
    /// <summary>
    /// Non-blocking form of the per-agent delete. Deletes have no Cached variant, so this operation
    /// has only the plain and Start forms.
    /// </summary>
    public Task<DeleteRecoveryPointsResponse> StartDeleteOracleDatabaseRecoveryPointsForAgent(string agentId)
    {
      UriTemplate                                    uriTemplate   = new UriTemplate("agents/{agentId}/oracleDatabaseRPs/delete");
      NameValueCollection                            pathVariables = new NameValueCollection();
      pathVariables.Add("agentId", ParameterEncoder.Encode(agentId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(agentId);
    
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsForAgent()" );

        try
        {
          // Starts the in-process delete with the raw agentId; the mark closes when the returned
          // task settles.
          var task = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "DeleteOracleDatabaseRecoveryPointsForAgent", methodCallParameters );

          task.ContinueWith
          (
            ( t ) =>
            {
              performanceLogger.EndMark( tag );
            }
          );
        
          return task;
        }
        catch
        {
          performanceLogger.EndMark( tag );

          throw;
        }
      }

      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsForAgent()" );

      try
      {
        // Starts the HTTP DELETE without blocking; the continuation below closes the mark.
        var task = StartExecuteServiceCall<DeleteRecoveryPointsResponse>(uriTemplate.BindByName(Uri, pathVariables), "DELETE");

        task.ContinueWith
        (
          ( t ) =>
          {
            webPerformanceLogger.EndMark( performanceTag );
          }
        );
        
        return task;
      }
      catch
      {
        webPerformanceLogger.EndMark( performanceTag );

        throw;
      }
    }

    
    /// <summary>
    /// Chain deletion keyed by one recovery point id rather than by agent. The id is encoded for
    /// the path and passed raw to the in-memory target.
    /// </summary>
    public DeleteRecoveryPointsResponse DeleteOracleDatabaseRecoveryPointsChain(string recoveryPointId)
    {
      // Rooted at oracleDatabaseRPs rather than at agents or repositories, so only the recovery
      // point id is needed to build the address.
      UriTemplate             uriTemplate   = new UriTemplate("oracleDatabaseRPs/{recoveryPointId}/delete");
      NameValueCollection     pathVariables = new NameValueCollection();
      pathVariables.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(recoveryPointId);
   
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsChain()" );
  
        try
        {
          // Single-argument in-process dispatch named DeleteOracleDatabaseRecoveryPointsChain; the
          // finally closes the mark on return or throw.
          return ExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "DeleteOracleDatabaseRecoveryPointsChain", methodCallParameters );
        }
        finally
        {
          performanceLogger.EndMark( tag );
        }
      }

      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsChain()" );

      try
      {
        // Sends DELETE to the bound path with the encoded recovery point id and returns the typed
        // response.
        return ExecuteServiceCall<DeleteRecoveryPointsResponse>(uriTemplate.BindByName(Uri, pathVariables), "DELETE");
      }
      finally
      {
        webPerformanceLogger.EndMark( performanceTag );
      }
    }
  
    /// <summary>
    /// Non-blocking chain deletion with the same two-branch structure as the other Start methods.
    /// </summary>
    public Task<DeleteRecoveryPointsResponse> StartDeleteOracleDatabaseRecoveryPointsChain(string recoveryPointId)
    {
      UriTemplate                                    uriTemplate   = new UriTemplate("oracleDatabaseRPs/{recoveryPointId}/delete");
      NameValueCollection                            pathVariables = new NameValueCollection();
      pathVariables.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
   
      var methodCallParameters = new List<object>();
      methodCallParameters.Add(recoveryPointId);
    
      if ( DoInMemoryCalls )
      {
        var performanceLogger = WebPerformanceLogger.Current;
        var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

        performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsChain()" );

        try
        {
          // Starts the in-process chain delete with the raw id; the continuation attached next
          // closes the mark.
          var task = StartExecuteInMemoryServiceCall<DeleteRecoveryPointsResponse>( "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement", "DeleteOracleDatabaseRecoveryPointsChain", methodCallParameters );

          task.ContinueWith
          (
            ( t ) =>
            {
              performanceLogger.EndMark( tag );
            }
          );
        
          return task;
        }
        catch
        {
          performanceLogger.EndMark( tag );

          throw;
        }
      }

      var webPerformanceLogger = WebPerformanceLogger.Current;
      var performanceTag       = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
              
      webPerformanceLogger.StartMark( performanceTag, "WCF", "Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints.IOracleDatabaseRecoveryPointsManagement.DeleteOracleDatabaseRecoveryPointsChain()" );

      try
      {
        // Binds the encoded id and starts the HTTP DELETE without waiting for the response.
        var task = StartExecuteServiceCall<DeleteRecoveryPointsResponse>(uriTemplate.BindByName(Uri, pathVariables), "DELETE");

        task.ContinueWith
        (
          ( t ) =>
          {
            webPerformanceLogger.EndMark( performanceTag );
          }
        );
        
        // The caller gets the delete task itself, so a fault in the request shows up on this task,
        // not on the EndMark continuation.
        return task;
      }
      catch
      {
        webPerformanceLogger.EndMark( performanceTag );

        throw;
      }
    }
  }
}

/*
 * Invokes agent-management operations, either over HTTP against the client's base Uri or, when
 * DoInMemoryCalls is set, by dispatching to an in-process service named by interface and method
 * strings. Each operation has a blocking method and a Start method that hands back the Task
 * instead of waiting. The writers lookups also have Cached variants that pass an ETag and always
 * go over HTTP. Every method first binds its relative route with encoded arguments and collects
 * the raw arguments for the in-process path. It then brackets the call with StartMark and EndMark
 * on the current WebPerformanceLogger, and uses POST for changes and GET for reads.
 */
namespace Replay.Core.Client
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System;
    using System.Threading.Tasks;

    using WCFClientBase;

    using Replay.Profiling;

    using Replay.Core.Contracts.Agents;
    using Replay.Common.Contracts;
    using Replay.Core.Contracts.Cloud;
    using Replay.Core.Contracts.Reporting;
    using Replay.Common.Contracts.ServiceHost;
    using Replay.Common.Contracts.Transfer;
  /// <summary>
  /// WCFClient is proxy class of target Hub
  /// </summary>
  public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
  {    
    /// <summary>
    /// Invoking ChangeDisplayName statemachine part while wait till result is received
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="newDisplayName">parameter data newDisplayName</param>
    /// <returns>void</returns>
    public void ChangeDisplayName(System.String agentId, System.String newDisplayName)
    {
      // The route is relative, and BindByName appends it to the client's Uri. With agentId "a1"
      // and newDisplayName "Web01", the request goes to the base address followed by
      // a1/changeDisplayName/Web01. Each name in braces needs a matching entry in uriParameters,
      // or binding throws.
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/changeDisplayName/{newDisplayName}");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      // Only the path gets the values passed through ParameterEncoder.Encode. The in-memory list
      // below receives the raw strings, so the two transports see the arguments in different
      // forms.
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      uriParameters.Add("newDisplayName", WCFClientBase.ParameterEncoder.Encode(newDisplayName));
      // The in-process dispatch takes its arguments by position, and they are added in this
      // method's parameter order. Swapping the Add calls would hand each value to the wrong
      // parameter.
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      inMemoryParameters.Add(newDisplayName);
      // The flag is read on every call, so it chooses the transport for this one invocation only.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        // A fresh GUID string is generated only when the current logger is a
        // WebPerformanceLoggerImplementation; any other logger type gets string.Empty. The same
        // tag value must reach the matching EndMark.
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        // The label is the contract's full method name under category "WCF", and it is the same on
        // both branches, so in-process and HTTP timings are reported under one name.
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeDisplayName()");
        // The interface and method are named by string literals, so renaming the contract method
        // means updating these strings and the logger label by hand.
        ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeDisplayName", inMemoryParameters);
        // Reached only after the blocking call returns, so the timed span covers the whole
        // in-process execution.
        webPerformanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeDisplayName()");
        // No body is sent because both arguments already travel in the path. The bound absolute
        // URI is posted and nothing is returned to this method.
        ExecuteServiceCall(urlTemplate.BindByName(Uri, uriParameters), "POST");
        webPerformanceLogger.EndMark(tag);
      }
    }    
    
    /// <summary>
    /// Invoking ChangeDisplayName statemachine part while not waiting for result
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="newDisplayName">parameter data newDisplayName</param>
    /// <returns>Task</returns>
    public Task StartChangeDisplayName(System.String agentId, System.String newDisplayName)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/changeDisplayName/{newDisplayName}");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      uriParameters.Add("newDisplayName", WCFClientBase.ParameterEncoder.Encode(newDisplayName));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      inMemoryParameters.Add(newDisplayName);
      // Same transport choice as the blocking ChangeDisplayName; the only difference is that the
      // wait moves to the caller.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeDisplayName()");
        {
          // Returns at once; the logger mark stays open until this task finishes.
          Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeDisplayName", inMemoryParameters);
          // ContinueWith with no options runs for every completion state, faulted and cancelled
          // included, so each StartMark gets its EndMark. The continuation itself is discarded, so
          // a caller awaiting the returned task may resume before EndMark has run.
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          // The original task is returned rather than the continuation, so its faults and
          // cancellation reach the caller unchanged.
          return task;
        }
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeDisplayName()");
        {
          // Same bound URI and POST verb as the blocking HTTP branch; the caller observes
          // completion or failure through the task.
          Task task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, uriParameters), "POST");
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
    }    

    /// <summary>
    /// Invoking ChangeHostName statemachine part while wait till result is received
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="newHostName">parameter data newHostName</param>
    /// <returns>void</returns>
    public void ChangeHostName(System.String agentId, System.String newHostName)
    {
      // Same shape as ChangeDisplayName, with the host name as the last path segment. For example,
      // agentId "a1" and newHostName "srv2" bind to a1/changeHostName/srv2 under the base Uri.
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/changeHostName/{newHostName}");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      uriParameters.Add("newHostName", WCFClientBase.ParameterEncoder.Encode(newHostName));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      inMemoryParameters.Add(newHostName);
      // The in-process branch sends the two raw strings positionally; the HTTP branch sends their
      // encoded forms in the path.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeHostName()");
        // The method name string must match the contract method dispatched in process; it is not
        // checked here at compile time.
        ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeHostName", inMemoryParameters);
        webPerformanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeHostName()");
        // POST with no body; both values are already in the bound URI.
        ExecuteServiceCall(urlTemplate.BindByName(Uri, uriParameters), "POST");
        webPerformanceLogger.EndMark(tag);
      }
    }    
    
    /// <summary>
    /// Invoking ChangeHostName statemachine part while not waiting for result
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="newHostName">parameter data newHostName</param>
    /// <returns>Task</returns>
    public Task StartChangeHostName(System.String agentId, System.String newHostName)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/changeHostName/{newHostName}");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      uriParameters.Add("newHostName", WCFClientBase.ParameterEncoder.Encode(newHostName));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      inMemoryParameters.Add(newHostName);
      // The Start variant shares the route and argument lists above, so changing the template here
      // without changing ChangeHostName would make the two variants target different paths.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeHostName()");
        {
          Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeHostName", inMemoryParameters);
          // EndMark runs whether the task succeeds, faults or is cancelled; the returned task is
          // not affected by this continuation.
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeHostName()");
        {
          // Unlike the in-process branch, the encoded path values are what the server receives
          // here.
          Task task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, uriParameters), "POST");
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
    }    

    /// <summary>
    /// Invoking ChangePort statemachine part while wait till result is received
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="portChangeRequest">parameter data portChangeRequest</param>
    /// <returns>void</returns>
    public void ChangePort(System.String agentId, Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest portChangeRequest)
    {
      // Only agentId is in the route. The port request has no path segment and travels as the
      // request body on the HTTP branch.
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/port");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      // The in-memory list carries the whole request object as its second argument, because the
      // in-process call has no request body to carry it.
      inMemoryParameters.Add(portChangeRequest);
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangePort()");
        // The request object is passed by reference in the list; nothing in this method copies or
        // validates it before dispatch.
        ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangePort", inMemoryParameters);
        webPerformanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangePort()");
        // This overload takes the request object as body data, with the type argument naming its
        // type. The call still returns nothing to this method.
        ExecuteServiceCall<Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest>(urlTemplate.BindByName(Uri, uriParameters), portChangeRequest, "POST");
        webPerformanceLogger.EndMark(tag);
      }
    }    
    
    /// <summary>
    /// Invoking ChangePort statemachine part while not waiting for result
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="portChangeRequest">parameter data portChangeRequest</param>
    /// <returns>Task</returns>
    public Task StartChangePort(System.String agentId, Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest portChangeRequest)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/port");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      // Same two-element list as ChangePort: agentId first, then the request object.
      inMemoryParameters.Add(portChangeRequest);
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangePort()");
        {
          Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangePort", inMemoryParameters);
          // The mark closes when the task ends in any state, but callers awaiting the returned
          // task are not held back by EndMark.
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangePort()");
        {
          // The body-carrying Start overload returns a plain Task, since this operation produces
          // no value.
          Task task = StartExecuteServiceCall<Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest>(urlTemplate.BindByName(Uri, uriParameters), portChangeRequest, "POST");
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
    }    

    /// <summary>
    /// Invoking ChangeOperatingSystem statemachine part while wait till result is received
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="operatingSystemFamily">parameter data operatingSystemFamily</param>
    /// <returns>void</returns>
    public void ChangeOperatingSystem(System.String agentId, System.String operatingSystemFamily)
    {
      // The family string is encoded and bound into the path as given. This method does not check
      // it against any set of known family names.
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/changeOperatingSystem/{operatingSystemFamily}");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      uriParameters.Add("operatingSystemFamily", WCFClientBase.ParameterEncoder.Encode(operatingSystemFamily));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      inMemoryParameters.Add(operatingSystemFamily);
      // Both branches receive the same two arguments: raw strings for the in-process call and
      // encoded strings for the path.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        // The label and dispatch name both read ChangeOperatingSystem; renaming one without the
        // other would split its timings from its calls.
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeOperatingSystem()");
        ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeOperatingSystem", inMemoryParameters);
        webPerformanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeOperatingSystem()");
        // POST with no body. For agentId "a1" and operatingSystemFamily "Linux", the path is
        // a1/changeOperatingSystem/Linux before encoding.
        ExecuteServiceCall(urlTemplate.BindByName(Uri, uriParameters), "POST");
        webPerformanceLogger.EndMark(tag);
      }
    }    
    
    /// <summary>
    /// Invoking ChangeOperatingSystem statemachine part while not waiting for result
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="operatingSystemFamily">parameter data operatingSystemFamily</param>
    /// <returns>Task</returns>
    public Task StartChangeOperatingSystem(System.String agentId, System.String operatingSystemFamily)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/changeOperatingSystem/{operatingSystemFamily}");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      uriParameters.Add("operatingSystemFamily", WCFClientBase.ParameterEncoder.Encode(operatingSystemFamily));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      inMemoryParameters.Add(operatingSystemFamily);
      // Same transport choice and argument order as the blocking ChangeOperatingSystem.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeOperatingSystem()");
        {
          Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeOperatingSystem", inMemoryParameters);
          // Closes the timing mark once the task ends, whatever its outcome.
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeOperatingSystem()");
        {
          // The bound URI is posted without waiting, and the Task is returned to the caller.
          Task task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, uriParameters), "POST");
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
    }

    /// <summary>
    /// Reads an agent's writers and returns a GetVssWritersResponse. The in-process branch
    /// dispatches GetWriters by name, and the HTTP branch issues GET to agentId/writers.
    /// </summary>
    public Replay.Common.Contracts.Transfer.GetVssWritersResponse GetWriters(System.String agentId)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/writers");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      // Only agentId is needed, so both argument collections hold exactly one entry.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetWriters()");
        // The generic in-memory call takes the response type as its type argument and returns that
        // type directly, so no conversion happens in this method.
        Replay.Common.Contracts.Transfer.GetVssWritersResponse returnValue = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetWriters", inMemoryParameters);
        // The mark is closed before returning, so the caller's handling of the result is not part
        // of the timed span.
        webPerformanceLogger.EndMark(tag);
        return returnValue;
      } else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetWriters()");
        // GET with no body; the type argument sets the type of the returned value.
        Replay.Common.Contracts.Transfer.GetVssWritersResponse returnValue = ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(urlTemplate.BindByName(Uri, uriParameters), "GET");
        webPerformanceLogger.EndMark(tag);
        return returnValue;
      }
    }    
    
    /// <summary>
    /// Non-blocking form of GetWriters; the response is read from the returned task once it
    /// completes.
    /// </summary>
    public Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> StartGetWriters(System.String agentId)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/writers");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      // Same transport choice as GetWriters; the in-process call returns a Task of the same
      // response type.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetWriters()");
        {
          Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> task = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetWriters", inMemoryParameters);
          // The continuation receives the finished task but only closes the mark, so the result
          // and any fault stay on the returned task.
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      } else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetWriters()");
        {
          // Issues the GET without waiting; the route and argument handling match GetWriters.
          Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(urlTemplate.BindByName(Uri, uriParameters), "GET");
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
    }    

    /// <summary>
    /// Has no in-memory branch, so it goes over HTTP even when DoInMemoryCalls is set. It passes
    /// knownETag to the base client and returns a CachedResponse wrapper instead of the bare
    /// response.
    /// </summary>
    public CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse> CachedGetWriters(System.String agentId, System.String knownETag)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/writers");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      // The in-memory list is built here, but the only call in this method is the HTTP one.
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
      string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      // With a single transport, the tag and mark are set up once, outside any branch.
      webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetWriters()");
      {
        // The three-argument ExecuteServiceCall with a string ETag returns CachedResponse rather
        // than the plain type. The label above names GetWriters, so these timings are reported
        // together with uncached GetWriters calls.
        CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse> response = ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(urlTemplate.BindByName(Uri, uriParameters), "GET", knownETag);
        webPerformanceLogger.EndMark(tag);
        return response;
      }
    }
    
    /// <summary>
    /// Non-blocking form of CachedGetWriters; like it, it always uses HTTP and the knownETag value.
    /// </summary>
    public Task<CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse>> StartCachedGetWriters(System.String agentId, System.String knownETag)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/writers");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
      string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetWriters()");
      {
        // Same route and ETag as CachedGetWriters. The returned Task yields the CachedResponse
        // wrapper once the request finishes.
        Task<CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse>> task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(urlTemplate.BindByName(Uri, uriParameters), "GET", knownETag);
        // EndMark runs after the task reaches any final state; the caller reads the CachedResponse
        // from the returned task.
        task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
        return task;
      }
    }    

    /// <summary>
    /// Invoking GetCachedWriters statemachine part while wait till result is received
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <returns>GetVssWritersResponse</returns>
    public Replay.Common.Contracts.Transfer.GetVssWritersResponse GetCachedWriters(System.String agentId)
    {
      // Same shape as GetWriters, but bound to the cachedwriters route and dispatched in process
      // under the name GetCachedWriters. For agentId "a1", the path is a1/cachedwriters.
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/cachedwriters");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      // The flag chooses between the in-process GetCachedWriters and an HTTP GET on this route.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedWriters()");
        // The method name string here must stay in step with the route above, since the two
        // branches are otherwise unrelated.
        Replay.Common.Contracts.Transfer.GetVssWritersResponse returnValue = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetCachedWriters", inMemoryParameters);
        webPerformanceLogger.EndMark(tag);
        return returnValue;
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedWriters()");
        // GET with no body, returning the response type named by the type argument.
        Replay.Common.Contracts.Transfer.GetVssWritersResponse returnValue = ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(urlTemplate.BindByName(Uri, uriParameters), "GET");
        webPerformanceLogger.EndMark(tag);
        return returnValue;
      }
    }
    
    /// <summary>
    /// Invoking GetCachedWriters statemachine part while not waiting for result
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <returns>Task of GetVssWritersResponse</returns>
    public Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> StartGetCachedWriters(System.String agentId)
    {
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/cachedwriters");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      // Same argument handling as GetCachedWriters; only the waiting is left to the caller.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedWriters()");
        {
          Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> task = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetCachedWriters", inMemoryParameters);
          // Closes the mark after completion in any state, without changing the task handed back.
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
      else
      {
        WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
        string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedWriters()");
        {
          // The HTTP branch issues the GET on cachedwriters and returns its Task directly.
          Task<Replay.Common.Contracts.Transfer.GetVssWritersResponse> task = StartExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(urlTemplate.BindByName(Uri, uriParameters), "GET");
          task.ContinueWith(t => webPerformanceLogger.EndMark(tag));
          return task;
        }
      }
    }
    
    /// <summary>
    /// Invoking CachedGetCachedWriters statemachine part while wait till result is received (only if resource corresponding to knownETag is not up-to-date)
    /// </summary>
    /// <param name="agentId">parameter data agentId</param>
    /// <param name="knownETag">Etag of earlier execution - empty if no previous call was made</param>
    /// <returns>CachedResponse of GetVssWritersResponse</returns>
    public CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse> CachedGetCachedWriters(System.String agentId, System.String knownETag)
    {
      // Like CachedGetWriters, it has no in-memory branch and always uses HTTP, here on the
      // cachedwriters route.
      System.UriTemplate urlTemplate = new System.UriTemplate("{agentId}/cachedwriters");
      System.Collections.Specialized.NameValueCollection uriParameters = new System.Collections.Specialized.NameValueCollection();
      uriParameters.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
      System.Collections.Generic.List<object> inMemoryParameters = new System.Collections.Generic.List<object>();
      inMemoryParameters.Add(agentId);
      WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
      string tag = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      webPerformanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetCachedWriters()");
      {
        // knownETag is handed to the base client unchanged; no null or empty check is made in this
        // method. The response is wrapped in CachedResponse, and the logger label matches
        // GetCachedWriters.
        CachedResponse<Replay.Common.Contracts.Transfer.GetVssWritersResponse> response = ExecuteServiceCall<Replay.Common.Contracts.Transfer.GetVssWritersResponse>(urlTemplate.BindByName(Uri, uriParameters), "GET", knownETag);
        webPerformanceLogger.EndMark(tag);
        return response;
      }
    }    
  }
}

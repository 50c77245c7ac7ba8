/*
 * Runs the server's automatic-update operations: reading and writing the update configuration,
 * checking for updates, forcing an upgrade, reading the update state and asking whether the core
 * service is restarting. Each call either goes over HTTP to a path under an "autoupdate/" address
 * or, when DoInMemoryCalls is set, is dispatched in process by contract interface name and method
 * name. Every operation has a blocking form and a Task form; the four read operations also have
 * ETag-aware cached forms that always use HTTP. Every method brackets its call with a
 * StartMark/EndMark pair on the current WebPerformanceLogger, matched by a per-call tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Core.Contracts.AutomaticUpdate;
using Replay.Profiling;
using WCFClientBase;
namespace Replay.Core.Client
{
  /// <summary>
  /// Client for AutoUpdateManagementCore.
  /// </summary>
  public class AutoUpdateManagementCoreClient : ClientBase, IAutoUpdateManagementCoreClient
  {
    internal AutoUpdateManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
      : base(clientProxy, new Uri(uri, "autoupdate/"))
    {
      // Decides the branch taken by every blocking and Task method that has an in-memory path; the
      // four Cached methods never read it and always go over HTTP.
      this.DoInMemoryCalls = doInMemoryCalls;
      // Kept on the base for its own request building; no method in this class reads it directly.
      this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    /// <summary>
    /// Resets the connection to the service.
    /// </summary>
    public void ResetConnection()
    {
      // Passes this.Uri, which already holds the combined autoupdate address from the constructor,
      // so the reconnect targets the same endpoint the operations use.
      ResetConnection(this.Uri);
    }

    #region AutoUpdateConfiguration GetConfiguration();
    /// <summary>
    /// Gets the current automatic configuration of the server.
    /// </summary>
    public AutoUpdateConfiguration GetConfiguration()
    {
      UriTemplate uriTemplate = new UriTemplate("config");
      // Stays empty because the "config" template declares no named variables; BindByName still
      // needs a collection.
      NameValueCollection queryStringValues = new NameValueCollection();

      // Positional arguments for the in-memory dispatch, in contract parameter order; empty
      // because GetConfiguration takes none.
      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        // A fresh GUID is made only when the current logger is a
        // WebPerformanceLoggerImplementation, and the empty string is used otherwise. Each
        // measured call gets its own GUID, so two overlapping calls of the same operation carry
        // different tags.
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        // The label is the contract's full interface name plus the method name. The Start and
        // Cached variants reuse the same label, so their timings fall under one entry.
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetConfiguration()");
        // Resolves the target by the interface and method name strings, so these must stay in step
        // with the contract if it is renamed.
        AutoUpdateConfiguration result =
          this.ExecuteInMemoryServiceCall<AutoUpdateConfiguration>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "GetConfiguration", inputArguments);
        // Closes the mark opened above with the same tag. It runs only after the call returns, so
        // the measured span covers the whole dispatch.
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetConfiguration()");
        // Issues a GET to the bound address. The base class turns the response into an
        // AutoUpdateConfiguration.
        AutoUpdateConfiguration result =
          this.ExecuteServiceCall<AutoUpdateConfiguration>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// The mark starts synchronously before the call is issued and ends in a continuation, so the
    /// measured span runs until the task finishes rather than until this method returns.
    /// </summary>
    public Task<AutoUpdateConfiguration> StartGetConfiguration()
    {
      UriTemplate uriTemplate = new UriTemplate("config");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetConfiguration()");
        Task<AutoUpdateConfiguration> result =
          this.StartExecuteInMemoryServiceCall<AutoUpdateConfiguration>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "GetConfiguration", inputArguments);
          // ContinueWith with no options runs EndMark once the task reaches any final state:
          // completed, faulted or canceled. The original task is returned, not the continuation,
          // so callers see its result or exception directly and do not wait for EndMark.
          result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetConfiguration()");
        Task<AutoUpdateConfiguration> result =
          this.StartExecuteServiceCall<AutoUpdateConfiguration>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
// The lambda captures this call's own logger and tag locals, so it closes this mark even if
// WebPerformanceLogger.Current has changed by the time the request finishes.
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
      }
    }

    /// <summary>
    /// Ignores DoInMemoryCalls and always goes over HTTP, because only the HTTP overload accepts an
    /// ETag.
    /// </summary>
    public CachedResponse<AutoUpdateConfiguration> CachedGetConfiguration(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("config");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetConfiguration()");
      // This overload takes knownETag as a third argument and returns a CachedResponse wrapper
      // instead of the bare configuration.
      CachedResponse<AutoUpdateConfiguration> result =
        this.ExecuteServiceCall<AutoUpdateConfiguration>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Asynchronous twin of CachedGetConfiguration. It also has no in-memory branch and hands
    /// knownETag to the base unchanged.
    /// </summary>
    public Task<CachedResponse<AutoUpdateConfiguration>> StartCachedGetConfiguration(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("config");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetConfiguration()");
      Task<CachedResponse<AutoUpdateConfiguration>> result =
        this.StartExecuteServiceCall<AutoUpdateConfiguration>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
// As in the other Task methods, the caller gets the request task itself and EndMark runs as a
// detached continuation.
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
    }

    #endregion
    #region void SetConfiguration(AutoUpdateConfiguration configuration);
    /// <summary>
    /// Sets the configuration for the auto update service.
    /// </summary>
    /// <param name="configuration">The configuration to write to the server.</param>
    public void SetConfiguration(AutoUpdateConfiguration configuration)
    {
      // Same "config" path as the read operations; the write is told apart by the PUT verb below.
      UriTemplate uriTemplate = new UriTemplate("config");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
      // The configuration is the single positional argument, matching the one-parameter
      // SetConfiguration signature used for the in-memory dispatch.
      inputArguments.Add(configuration);
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.SetConfiguration()");
        
        // Non-generic overload: the in-memory call returns nothing for this void operation.
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "SetConfiguration", inputArguments);
        performanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.SetConfiguration()");
        
        // Sends the configuration as the request body with PUT. The typed overload's return value
        // is discarded, so the caller learns nothing beyond success or an exception.
        this.ExecuteServiceCall<AutoUpdateConfiguration>(uriTemplate.BindByName(Uri, queryStringValues), configuration, "PUT");
        performanceLogger.EndMark(tag);
      }
    }

    /// <summary>
    /// Same dispatch as SetConfiguration, but it returns a Task. The configuration argument is
    /// captured before the call starts, so the caller should not change it until the task
    /// completes.
    /// </summary>
    public Task StartSetConfiguration(AutoUpdateConfiguration configuration)
    {
      UriTemplate uriTemplate = new UriTemplate("config");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
      inputArguments.Add(configuration);
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.SetConfiguration()");
        
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "SetConfiguration", inputArguments);
        // EndMark fires when the in-memory task ends, and the non-generic task is returned
        // unchanged.
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.SetConfiguration()");
        
        // The body and PUT verb match the blocking form; only the base method differs, returning a
        // Task instead of blocking.
        Task result = this.StartExecuteServiceCall<AutoUpdateConfiguration>(uriTemplate.BindByName(Uri, queryStringValues), configuration, "PUT");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    #endregion
    #region bool CheckUpdates();
    /// <summary>
    /// Checks if updates are available for the client.
    /// </summary>
    /// <returns>True if updates are avaible, false otherwise.</returns>
    public bool CheckUpdates()
    {
      // Path segment "checkForUpdates" is resolved under the autoupdate address, e.g.
      // .../autoupdate/checkForUpdates.
      UriTemplate uriTemplate = new UriTemplate("checkForUpdates");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.CheckUpdates()");
        // Boolean is the generic argument, so the dispatched contract method must return a bool.
        bool result =
          this.ExecuteInMemoryServiceCall<Boolean>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "CheckUpdates", inputArguments);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.CheckUpdates()");
        // A GET whose response body is read as a Boolean by the base class.
        bool result =
          this.ExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of CheckUpdates with the same branch choice. The mark stays open until the
    /// returned task ends.
    /// </summary>
    public Task<bool> StartCheckUpdates()
    {
      UriTemplate uriTemplate = new UriTemplate("checkForUpdates");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.CheckUpdates()");
        Task<bool> result =
          this.StartExecuteInMemoryServiceCall<Boolean>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "CheckUpdates", inputArguments);
          // The continuation only records timing; the bool result and any fault still travel
          // through the returned task.
          result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.CheckUpdates()");
        Task<bool> result =
          this.StartExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
      }
    }

    /// <summary>
    /// Always HTTP. The known ETag lets the base return a CachedResponse&lt;bool&gt; instead of a
    /// plain bool.
    /// </summary>
    public CachedResponse<bool> CachedCheckUpdates(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("checkForUpdates");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.CheckUpdates()");
      CachedResponse<bool> result =
        this.ExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// The asynchronous cached check has no in-memory branch, whatever DoInMemoryCalls says.
    /// </summary>
    public Task<CachedResponse<bool>> StartCachedCheckUpdates(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("checkForUpdates");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.CheckUpdates()");
      Task<CachedResponse<bool>> result =
        this.StartExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
// Returns the request task itself, so awaiting it yields the CachedResponse<bool> before or after
// EndMark has run.
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
    }

    #endregion
    #region void ForceUpgrade();
    /// <summary>
    /// Checks for updates and forces an automatic upgrade if possible.
    /// </summary>
    public void ForceUpgrade()
    {
      // Path segment "forceUpgrade" is resolved under the autoupdate address.
      UriTemplate uriTemplate = new UriTemplate("forceUpgrade");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.ForceUpgrade()");
        
        // Void dispatch with an empty argument list, since the contract method takes no
        // parameters.
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "ForceUpgrade", inputArguments);
        performanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.ForceUpgrade()");
        
        // A POST with no body through the non-generic overload; no response value is read.
        this.ExecuteServiceCall(uriTemplate.BindByName(Uri, queryStringValues), "POST");
        performanceLogger.EndMark(tag);
      }
    }

    /// <summary>
    /// Task form of ForceUpgrade. The mark covers the time from issuing the call until the task
    /// ends.
    /// </summary>
    public Task StartForceUpgrade()
    {
      UriTemplate uriTemplate = new UriTemplate("forceUpgrade");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.ForceUpgrade()");
        
        // The in-memory task is not awaited here; the caller receives it and observes completion
        // or failure.
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "ForceUpgrade", inputArguments);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.ForceUpgrade()");
        
        // The same body-less POST as the blocking form, started through the Task overload.
        Task result = this.StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryStringValues), "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    #endregion
    #region UpdateState GetState();
    /// <summary>
    /// Gets the current state of updating.
    /// </summary>
    public UpdateState GetState()
    {
      // Path segment "updateState" is resolved under the autoupdate address.
      UriTemplate uriTemplate = new UriTemplate("updateState");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetState()");
        // UpdateState is the generic argument, so the value comes back from the in-memory call
        // without a cast here.
        UpdateState result =
          this.ExecuteInMemoryServiceCall<UpdateState>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "GetState", inputArguments);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetState()");
        // A GET whose response body the base class turns into an UpdateState.
        UpdateState result =
          this.ExecuteServiceCall<UpdateState>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of GetState, branching on DoInMemoryCalls exactly as the blocking form does.
    /// </summary>
    public Task<UpdateState> StartGetState()
    {
      UriTemplate uriTemplate = new UriTemplate("updateState");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetState()");
        Task<UpdateState> result =
          this.StartExecuteInMemoryServiceCall<UpdateState>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "GetState", inputArguments);
          // EndMark runs after the state request ends in any way, while the returned task keeps
          // the UpdateState result.
          result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetState()");
        Task<UpdateState> result =
          this.StartExecuteServiceCall<UpdateState>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
      }
    }

    /// <summary>
    /// ETag-aware state read. It always uses HTTP and returns a CachedResponse&lt;UpdateState&gt;.
    /// </summary>
    public CachedResponse<UpdateState> CachedGetState(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("updateState");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetState()");
      CachedResponse<UpdateState> result =
        this.ExecuteServiceCall<UpdateState>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Asynchronous cached state read with the same ETag handling and the same performance label as
    /// GetState.
    /// </summary>
    public Task<CachedResponse<UpdateState>> StartCachedGetState(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("updateState");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.GetState()");
      Task<CachedResponse<UpdateState>> result =
        this.StartExecuteServiceCall<UpdateState>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
    }

    #endregion
    #region bool IsCoreServiceRestarting();
    /// <summary>
    /// Gets an indicator whether the core service is restarting.
    /// </summary>
    public bool IsCoreServiceRestarting()
    {
      // Path segment "isCoreServiceRestarting" is resolved under the autoupdate address.
      UriTemplate uriTemplate = new UriTemplate("isCoreServiceRestarting");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.IsCoreServiceRestarting()");
        // The contract method must return a bool, because Boolean is the generic argument here.
        bool result =
          this.ExecuteInMemoryServiceCall<Boolean>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "IsCoreServiceRestarting", inputArguments);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.IsCoreServiceRestarting()");
        // A GET whose response body is read as a Boolean.
        bool result =
          this.ExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of IsCoreServiceRestarting, with the same branch choice and the same label as the
    /// blocking call.
    /// </summary>
    public Task<bool> StartIsCoreServiceRestarting()
    {
      UriTemplate uriTemplate = new UriTemplate("isCoreServiceRestarting");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.IsCoreServiceRestarting()");
        Task<bool> result =
          this.StartExecuteInMemoryServiceCall<Boolean>
          ("Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement", "IsCoreServiceRestarting", inputArguments);
          // The timing continuation is detached from the returned task, so a fault in the request
          // reaches only the caller.
          result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.IsCoreServiceRestarting()");
        Task<bool> result =
          this.StartExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET");
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
      }
    }

    /// <summary>
    /// Always HTTP with knownETag; the result is wrapped in CachedResponse&lt;bool&gt;.
    /// </summary>
    public CachedResponse<bool> CachedIsCoreServiceRestarting(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("isCoreServiceRestarting");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.IsCoreServiceRestarting()");
      CachedResponse<bool> result =
        this.ExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Asynchronous cached restart query. DoInMemoryCalls has no effect on it.
    /// </summary>
    public Task<CachedResponse<bool>> StartCachedIsCoreServiceRestarting(string knownETag)
    {
      UriTemplate uriTemplate = new UriTemplate("isCoreServiceRestarting");
      NameValueCollection queryStringValues = new NameValueCollection();

      List<object> inputArguments = new List<object>();
            
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutomaticUpdate.IAutoUpdateManagement.IsCoreServiceRestarting()");
      Task<CachedResponse<bool>> result =
        this.StartExecuteServiceCall<Boolean>(uriTemplate.BindByName(Uri, queryStringValues), "GET", knownETag);
// EndMark runs after the cached request ends, and the caller gets the original task.
result.ContinueWith(t => performanceLogger.EndMark(tag));return result;
    }

    #endregion
  }
}

/*
 * Forwards operating-system management requests either to an in-process service implementation or
 * over HTTP to the service address under "operatingSystem/". The requests cover session log-off,
 * reboot, host name, domain join, network adapters, NIC teaming, remote access, firewall, proxy
 * and browser enhancement settings. Every operation has a blocking form and a Task-returning Start
 * form. Except for the Cached pair, each one checks DoInMemoryCalls: the in-memory path names the
 * contract interface and method as strings and passes the arguments as an object list, while the
 * HTTP path binds a UriTemplate route against the base Uri and sends a GET or POST with at most
 * one body object. Each call is bracketed by StartMark and EndMark on the current
 * WebPerformanceLogger, keyed by a fresh GUID when that logger is a
 * WebPerformanceLoggerImplementation. Within this class, the methods share only the combined base
 * Uri and the flags set at construction.
 */
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.OperatingSystem;
using Replay.Common.Contracts.Win32Api;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.CollectionDataContracts;
using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;

namespace Replay.Core.Client {
  /// <summary>
  /// One set of methods satisfies both the core-side and the agent-side operating-system client
  /// interfaces, so either interface type can hold this instance and reach the same request code.
  /// </summary>
  public class OperatingSystemManagementCoreClient : ClientBase, IOperatingSystemManagementCoreClient, Replay.Agent.Client.IOperatingSystemManagementAgentClient {
    internal OperatingSystemManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
      : base(clientProxy, new Uri(uri, ("operatingSystem/"))) {
      // The non-cached methods read this flag on each call to choose between in-process dispatch
      // and an HTTP request; the Cached methods do not read it.
      DoInMemoryCalls = doInMemoryCalls;
      IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    /// <summary>Restores the connection to static service location for WCF client.</summary>
    public void ResetConnection() {
      // Passes the already combined .../operatingSystem/ address to the base overload, so the
      // reset targets this client's own service root rather than the uri given to the constructor.
      ResetConnection(Uri);
    }

    /// <summary>IOperatingSystemManagement.LogOff Implementation for web clients.</summary>
    public void LogOff() {
      System.UriTemplate template = new System.UriTemplate("logoff");
      // Stays empty because the logoff route has no {variables}, but BindByName still takes a
      // collection.
      NameValueCollection queryParameters = new NameValueCollection();
      // Argument list for the in-memory dispatch; it stays empty because LogOff has no parameters.
      var parameterList = new System.Collections.Generic.List<object>();
      // True means the service implementation is invoked inside this process by interface and
      // method name. False means a request goes to the bound route.
      if (DoInMemoryCalls) {
        // A fresh GUID per call keeps the marks of overlapping calls apart when the logger is the
        // WebPerformanceLoggerImplementation; any other logger type receives string.Empty as the
        // mark key.
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        // The label names the service contract method rather than this client method, so the
        // in-memory and HTTP timings of one operation share a label.
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.LogOff()");
        // The interface and method are given as string literals, which a rename of the contract
        // does not update; keep them in step with the contract by hand.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "LogOff", parameterList);
        // Current is read again here rather than captured, so this EndMark reaches the same logger
        // as StartMark only while Current is unchanged.
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.LogOff()");
        // GET with no body: the bound absolute Uri is the only input the service receives.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.LogOff Async Implementation for web clients.</summary>
    public Task StartLogOff() {
      System.UriTemplate template = new System.UriTemplate("logoff");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        // The logger is captured once, so the continuation can run later, possibly on another
        // thread, and still end the mark on the logger that started it even if Current has changed
        // by then.
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        // The key is chosen with the same type test as in LogOff, but it is made against the
        // captured instance.
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.LogOff()");
        // The call is started rather than awaited, so StartLogOff returns as soon as the Task
        // exists.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "LogOff", parameterList);
        // ContinueWith with no options runs after success, fault or cancellation alike, so the
        // mark is closed whatever the outcome. The continuation task itself is not kept.
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        // The original task is returned, not the continuation, so callers observe the service
        // call's own completion and exception and never wait on EndMark.
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.LogOff()");
        // The same GET as LogOff, handed to the Task-returning base method instead of the blocking
        // one.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.Reboot Implementation for web clients.</summary>
    public void Reboot() {
      // Same shape as logoff: no parameters, bound as .../operatingSystem/reboot.
      System.UriTemplate template = new System.UriTemplate("reboot");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.Reboot()");
        // parameterList is empty because the contract's Reboot takes no arguments.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "Reboot", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.Reboot()");
        // The verb is GET and there is no body; the route alone selects the operation.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.Reboot Async Implementation for web clients.</summary>
    public Task StartReboot() {
      System.UriTemplate template = new System.UriTemplate("reboot");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        // The captured logger, per-call GUID tag and ContinueWith follow StartLogOff; only the
        // route and contract method name differ.
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.Reboot()");
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "Reboot", parameterList);
        // Runs after any outcome, so a reboot request that fails or is cancelled still closes its
        // mark.
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.Reboot()");
        // Asynchronous GET to the reboot route, returned without awaiting.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.ValidateJoinDomainParameters Implementation for web clients.</summary>
    public void ValidateJoinDomainParameters(HostNameDomainNameValidationParameters hostNameDomainNamePair) {
      // Unlike the parameterless calls above, this route has no variables and the argument travels
      // only as the request body.
      System.UriTemplate template = new System.UriTemplate("validateJoinDomainParameters");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The single argument goes into the in-memory list, and on the HTTP branch the same object
      // is sent as the POST body.
      parameterList.Add(hostNameDomainNamePair);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateJoinDomainParameters()");
        // The contract method receives hostNameDomainNamePair from parameterList as its only
        // argument.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateJoinDomainParameters", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateJoinDomainParameters()");
        // POST with hostNameDomainNamePair as the body. The method is void, so the caller learns
        // the outcome only from whether this call returns or throws.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), hostNameDomainNamePair, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.ValidateJoinDomainParameters Async Implementation for web clients.</summary>
    public Task StartValidateJoinDomainParameters(HostNameDomainNameValidationParameters hostNameDomainNamePair) {
      System.UriTemplate template = new System.UriTemplate("validateJoinDomainParameters");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The list is filled before the branch even though only the in-memory path reads it; the
      // HTTP path uses the argument directly.
      parameterList.Add(hostNameDomainNamePair);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateJoinDomainParameters()");
        // Non-generic overload: the Task carries no result, matching the void contract method.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateJoinDomainParameters", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateJoinDomainParameters()");
        // Asynchronous POST with the validation pair as the body; a failure shows up on the
        // returned task, and the mark continuation still runs.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), hostNameDomainNamePair, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.ValidateDomainCredentials Implementation for web clients.</summary>
    public void ValidateDomainCredentials(GetDomainInfoRequest request) {
      // Route without variables; the credential request is carried only in the body.
      System.UriTemplate template = new System.UriTemplate("validateDomainCredentials");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // request is the only argument; it is held for the in-memory path and posted as the body on
      // the HTTP path.
      parameterList.Add(request);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateDomainCredentials()");
        // The contract method name matches this method's name, so the in-memory lookup string and
        // the label agree.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateDomainCredentials", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateDomainCredentials()");
        // POST to validateDomainCredentials with request as the body; nothing is returned to the
        // caller.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), request, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.ValidateDomainCredentials Async Implementation for web clients.</summary>
    public Task StartValidateDomainCredentials(GetDomainInfoRequest request) {
      System.UriTemplate template = new System.UriTemplate("validateDomainCredentials");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Same single-argument list as the blocking form, built before the mode check.
      parameterList.Add(request);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateDomainCredentials()");
        // Task-based in-process dispatch of the credential check, timed under the same label as
        // the blocking call.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateDomainCredentials", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateDomainCredentials()");
        // Asynchronous POST; the continuation only ends the mark and does not inspect the outcome.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), request, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.IsMachineJoinedDomain Implementation for web clients.</summary>
    public bool IsMachineJoinedDomain() {
      // A query with no parameters, so both the template and the list stay empty apart from the
      // route.
      System.UriTemplate template = new System.UriTemplate("isMachineJoinedDomain");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.IsMachineJoinedDomain()");
        // The generic overload types the in-process result as bool, and the method hands that
        // result back.
        var result = ExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "IsMachineJoinedDomain", parameterList);
        // EndMark runs before the return, so the result is held in a local to keep that order and
        // keep the timing to the call itself.
        WebPerformanceLogger.Current.EndMark(mark);
        return result;

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.IsMachineJoinedDomain()");
        // GET with no body; ExecuteServiceCall<bool> yields the bool that is returned.
        var result = ExecuteServiceCall<bool>(template.BindByName(Uri, queryParameters), "GET");
        WebPerformanceLogger.Current.EndMark(mark);
        return result;
      }
    }

    /// <summary>IOperatingSystemManagement.IsMachineJoinedDomain Async Implementation for web clients.</summary>
    public Task<bool> StartIsMachineJoinedDomain() {
      // Same route as the blocking query; only the execution style differs.
      System.UriTemplate template = new System.UriTemplate("isMachineJoinedDomain");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.IsMachineJoinedDomain()");
        // Task<bool> from the in-process call; the continuation neither reads nor replaces its
        // result.
        var task = StartExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "IsMachineJoinedDomain", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.IsMachineJoinedDomain()");
        // The returned Task<bool> is the request task itself, so awaiting it gives the bool
        // straight from the service call.
        var task = StartExecuteServiceCall<bool>(template.BindByName(Uri, queryParameters), "GET");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }

    /// <summary>IOperatingSystemManagement.CachedIsMachineJoinedDomain implementation for web clients.</summary>
    public CachedResponse<bool> CachedIsMachineJoinedDomain(string knownETag) {
      // Same isMachineJoinedDomain route as the uncached query, so both reach one service
      // endpoint.
      System.UriTemplate template = new System.UriTemplate("isMachineJoinedDomain");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // This method has no DoInMemoryCalls check: the cached form always issues the HTTP request,
      // whichever mode the client was built with.
      string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      // Timed under the uncached operation's label, so cached and uncached lookups appear under
      // one name.
      WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.IsMachineJoinedDomain()");
      // The three-argument overload takes knownETag and returns a CachedResponse<bool> rather than
      // a bare bool; what that wrapper holds for a given tag is decided by the base method.
      var result = ExecuteServiceCall<bool>(template.BindByName(Uri, queryParameters), "GET", knownETag);
      WebPerformanceLogger.Current.EndMark(mark);
      return result;
    }
    /// <summary>IOperatingSystemManagement.StartCachedIsMachineJoinedDomain async implementation for web clients.</summary>
    public Task<CachedResponse<bool>> StartCachedIsMachineJoinedDomain(string knownETag) {
      // Asynchronous counterpart of CachedIsMachineJoinedDomain, again without an in-memory
      // branch.
      System.UriTemplate template = new System.UriTemplate("isMachineJoinedDomain");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Captured once so the continuation closes the mark on this logger instance.
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.IsMachineJoinedDomain()");
      // The knownETag goes to the base overload exactly as given by the caller; this method does
      // not inspect it.
      var task = StartExecuteServiceCall<bool>(template.BindByName(Uri, queryParameters), "GET", knownETag);
      // Runs on any completion; the CachedResponse result reaches the caller through the returned
      // task, not through this continuation.
      task.ContinueWith(t => { performanceLogger.EndMark(tag); });
      return task;
    }

    /// <summary>IOperatingSystemManagement.SetHostName Implementation for web clients.</summary>
    public void SetHostName(string hostName) {
      // The route has no {hostName} variable, so the name never appears in the URL.
      System.UriTemplate template = new System.UriTemplate("setHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The host name is added to the in-memory arguments and, on the HTTP branch, is passed as
      // the body object.
      parameterList.Add(hostName);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetHostName()");
        // The contract method receives the host name as its only argument.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetHostName", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetHostName()");
        // hostName is passed as the body argument together with the GET verb; the base method
        // decides how a body is handled on a GET.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), hostName, "GET");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.SetHostName Async Implementation for web clients.</summary>
    public Task StartSetHostName(string hostName) {
      System.UriTemplate template = new System.UriTemplate("setHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Built before the branch, like the blocking form; only the in-memory call reads the list.
      parameterList.Add(hostName);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetHostName()");
        // Asynchronous in-process call; the returned Task completes with no value.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetHostName", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetHostName()");
        // Asynchronous GET with hostName as the body argument, the same pairing as the blocking
        // SetHostName.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), hostName, "GET");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.GetHostName Implementation for web clients.</summary>
    public string GetHostName() {
      // Parameterless read of the host name; the route segment is getHostName.
      System.UriTemplate template = new System.UriTemplate("getHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetHostName()");
        // The generic overload returns the in-process string result typed as string.
        var result = ExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetHostName", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);
        return result;

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetHostName()");
        // GET with no body; the string from ExecuteServiceCall<string> is handed back unchanged.
        var result = ExecuteServiceCall<string>(template.BindByName(Uri, queryParameters), "GET");
        WebPerformanceLogger.Current.EndMark(mark);
        return result;
      }
    }

    /// <summary>IOperatingSystemManagement.GetHostName Async Implementation for web clients.</summary>
    public Task<string> StartGetHostName() {
      System.UriTemplate template = new System.UriTemplate("getHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetHostName()");
        // Task<string> straight from the in-process dispatch; the mark continuation leaves the
        // result alone.
        var task = StartExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetHostName", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetHostName()");
        // The caller awaits this task directly to get the host name.
        var task = StartExecuteServiceCall<string>(template.BindByName(Uri, queryParameters), "GET");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }

    /// <summary>IOperatingSystemManagement.CachedGetHostName implementation for web clients.</summary>
    public CachedResponse<string> CachedGetHostName(string knownETag) {
      // Same getHostName route as the uncached read, with an ETag added.
      System.UriTemplate template = new System.UriTemplate("getHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Like CachedIsMachineJoinedDomain, there is no mode check here: this always goes over HTTP.
      string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetHostName()");
      // CachedResponse<string> comes back from the ETag overload, so the caller gets the wrapper
      // rather than the bare name.
      var result = ExecuteServiceCall<string>(template.BindByName(Uri, queryParameters), "GET", knownETag);
      WebPerformanceLogger.Current.EndMark(mark);
      return result;
    }
    /// <summary>IOperatingSystemManagement.StartCachedGetHostName async implementation for web clients.</summary>
    public Task<CachedResponse<string>> StartCachedGetHostName(string knownETag) {
      // Asynchronous cached read; the structure mirrors StartCachedIsMachineJoinedDomain with a
      // string payload.
      System.UriTemplate template = new System.UriTemplate("getHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // One captured logger serves both StartMark now and EndMark in the continuation.
      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetHostName()");
      // knownETag is forwarded as given, and the task yields CachedResponse<string>.
      var task = StartExecuteServiceCall<string>(template.BindByName(Uri, queryParameters), "GET", knownETag);
      task.ContinueWith(t => { performanceLogger.EndMark(tag); });
      return task;
    }

    /// <summary>IOperatingSystemManagement.JoinDomain Implementation for web clients.</summary>
    public void JoinDomain(string domainName, BaseCredentials credentials) {
      // The only route in this client with a template variable: {domainName} is a path segment
      // filled from queryParameters by BindByName.
      System.UriTemplate template = new System.UriTemplate("joinDomain/{domainName}");
      NameValueCollection queryParameters = new NameValueCollection();
      // The key names the {domainName} variable so BindByName can fill it. The value is passed
      // through ParameterEncoder.Encode first, so the URL carries the encoded form while the
      // in-memory list below holds the raw string.
      queryParameters.Add("domainName", ParameterEncoder.Encode(domainName));
      var parameterList = new System.Collections.Generic.List<object>();
      // Both arguments are added in the order of this method's parameters, domainName first and
      // then credentials.
      parameterList.Add(domainName);
      parameterList.Add(credentials);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.JoinDomain()");
        // The in-memory path gets both values in the list and needs neither the template nor the
        // encoded name.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "JoinDomain", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.JoinDomain()");
        // HTTP splits the two arguments: domainName goes in the URL path and credentials go in the
        // POST body.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), credentials, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.JoinDomain Async Implementation for web clients.</summary>
    public Task StartJoinDomain(string domainName, BaseCredentials credentials) {
      // Same {domainName} template as JoinDomain; the binding happens only on the HTTP branch.
      System.UriTemplate template = new System.UriTemplate("joinDomain/{domainName}");
      NameValueCollection queryParameters = new NameValueCollection();
      // Encoding happens before the mode check, so it runs even when the call goes in-memory.
      queryParameters.Add("domainName", ParameterEncoder.Encode(domainName));
      var parameterList = new System.Collections.Generic.List<object>();
      parameterList.Add(domainName);
      // The same two-argument order as the blocking JoinDomain.
      parameterList.Add(credentials);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.JoinDomain()");
        // The in-process join receives the unencoded domainName and the credentials object.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "JoinDomain", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.JoinDomain()");
        // Asynchronous POST whose path carries the encoded domain and whose body carries the
        // credentials; the returned task is the request itself.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), credentials, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.GetPhysicalNetworkAdaptersSettings Implementation for web clients.</summary>
    public NetworkAdapterSettingsCollection GetPhysicalNetworkAdaptersSettings() {
      // A read operation with no parameters; the route names the physical adapter settings.
      System.UriTemplate template = new System.UriTemplate("getPhysicalNetworkAdaptersSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetPhysicalNetworkAdaptersSettings()");
        // Returns the NetworkAdapterSettingsCollection produced by the in-process call.
        var result = ExecuteInMemoryServiceCall<NetworkAdapterSettingsCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetPhysicalNetworkAdaptersSettings", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);
        return result;

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetPhysicalNetworkAdaptersSettings()");
        // Sent as POST with no body object, and the deserialised collection is returned.
        var result = ExecuteServiceCall<NetworkAdapterSettingsCollection>(template.BindByName(Uri, queryParameters), "POST");
        WebPerformanceLogger.Current.EndMark(mark);
        return result;
      }
    }

    /// <summary>IOperatingSystemManagement.GetPhysicalNetworkAdaptersSettings Async Implementation for web clients.</summary>
    public Task<NetworkAdapterSettingsCollection> StartGetPhysicalNetworkAdaptersSettings() {
      // Same route and verb as the blocking physical-adapter query.
      System.UriTemplate template = new System.UriTemplate("getPhysicalNetworkAdaptersSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetPhysicalNetworkAdaptersSettings()");
        // Typed Task of the settings collection; the continuation only closes the mark.
        var task = StartExecuteInMemoryServiceCall<NetworkAdapterSettingsCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetPhysicalNetworkAdaptersSettings", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetPhysicalNetworkAdaptersSettings()");
        // Asynchronous POST without a body; the task result is the adapter collection.
        var task = StartExecuteServiceCall<NetworkAdapterSettingsCollection>(template.BindByName(Uri, queryParameters), "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.GetVirtualNetworkAdaptersSettings Implementation for web clients.</summary>
    public NetworkAdapterSettingsCollection GetVirtualNetworkAdaptersSettings() {
      // Twin of the physical-adapter query: same collection type, POST with no body, and a
      // different route.
      System.UriTemplate template = new System.UriTemplate("getVirtualNetworkAdaptersSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetVirtualNetworkAdaptersSettings()");
        // In-process read of the virtual adapters under the contract method of the same name.
        var result = ExecuteInMemoryServiceCall<NetworkAdapterSettingsCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetVirtualNetworkAdaptersSettings", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);
        return result;

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetVirtualNetworkAdaptersSettings()");
        // POST with no body, as with the physical adapters; the collection is returned as is.
        var result = ExecuteServiceCall<NetworkAdapterSettingsCollection>(template.BindByName(Uri, queryParameters), "POST");
        WebPerformanceLogger.Current.EndMark(mark);
        return result;
      }
    }

    /// <summary>IOperatingSystemManagement.GetVirtualNetworkAdaptersSettings Async Implementation for web clients.</summary>
    public Task<NetworkAdapterSettingsCollection> StartGetVirtualNetworkAdaptersSettings() {
      // Asynchronous virtual-adapter query with the same route as the blocking form.
      System.UriTemplate template = new System.UriTemplate("getVirtualNetworkAdaptersSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetVirtualNetworkAdaptersSettings()");
        // Typed task from the in-process call, returned without waiting.
        var task = StartExecuteInMemoryServiceCall<NetworkAdapterSettingsCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetVirtualNetworkAdaptersSettings", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetVirtualNetworkAdaptersSettings()");
        // The caller awaits this to get the virtual adapter collection.
        var task = StartExecuteServiceCall<NetworkAdapterSettingsCollection>(template.BindByName(Uri, queryParameters), "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.ConfigureNetworkAdapters Implementation for web clients.</summary>
    public void ConfigureNetworkAdapters(NetworkAdapterSettingsCollection adapterSettings) {
      // The body type is the same NetworkAdapterSettingsCollection that the two adapter queries
      // return, so a collection fetched there can be passed back here.
      System.UriTemplate template = new System.UriTemplate("configureNetworkAdapters");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The whole collection is a single argument, not one argument per adapter.
      parameterList.Add(adapterSettings);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNetworkAdapters()");
        // The in-process configuration call receives the collection as its only argument.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ConfigureNetworkAdapters", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNetworkAdapters()");
        // POST with the settings collection as the body; the method returns nothing.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), adapterSettings, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.ConfigureNetworkAdapters Async Implementation for web clients.</summary>
    public Task StartConfigureNetworkAdapters(NetworkAdapterSettingsCollection adapterSettings) {
      System.UriTemplate template = new System.UriTemplate("configureNetworkAdapters");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // One-element list holding the whole collection, the same as in the blocking form.
      parameterList.Add(adapterSettings);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNetworkAdapters()");
        // Asynchronous in-process configuration; the Task carries no value.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ConfigureNetworkAdapters", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNetworkAdapters()");
        // Asynchronous POST of the collection; faults surface on the returned task.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), adapterSettings, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.ConfigureNicTeaming Implementation for web clients.</summary>
    public void ConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration) {
      // The route literal is used verbatim and differs from the method name; RemoveNicTeaming uses
      // a route with the same stem.
      System.UriTemplate template = new System.UriTemplate("configureNicTemaing");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The teaming configuration is the only argument, in the list for in-memory use and as the
      // body for HTTP.
      parameterList.Add(nicTeamingConfiguration);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNicTeaming()");
        // The contract method name here is ConfigureNicTeaming even though the HTTP route string
        // differs; the two are independent literals.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ConfigureNicTeaming", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNicTeaming()");
        // POST with nicTeamingConfiguration as the body.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), nicTeamingConfiguration, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.ConfigureNicTeaming Async Implementation for web clients.</summary>
    public Task StartConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration) {
      System.UriTemplate template = new System.UriTemplate("configureNicTemaing");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Built before the branch from the single configuration argument.
      parameterList.Add(nicTeamingConfiguration);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNicTeaming()");
        // Asynchronous in-process call, labelled and timed like the blocking form.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ConfigureNicTeaming", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ConfigureNicTeaming()");
        // Asynchronous POST of the teaming configuration to the same verbatim route.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), nicTeamingConfiguration, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.RemoveNicTeaming Implementation for web clients.</summary>
    public void RemoveNicTeaming() {
      // Same route stem as ConfigureNicTeaming, with the remove prefix.
      System.UriTemplate template = new System.UriTemplate("removeNicTemaing");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.RemoveNicTeaming()");
        // No arguments: the list is empty because removal takes no input.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "RemoveNicTeaming", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.RemoveNicTeaming()");
        // POST with no body; the route alone identifies the removal.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.RemoveNicTeaming Async Implementation for web clients.</summary>
    public Task StartRemoveNicTeaming() {
      // Asynchronous removal to the same route as the blocking call.
      System.UriTemplate template = new System.UriTemplate("removeNicTemaing");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.RemoveNicTeaming()");
        // Asynchronous in-process removal with an empty argument list.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "RemoveNicTeaming", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.RemoveNicTeaming()");
        // Asynchronous POST without a body; the continuation ends the mark on any outcome.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.SetRemoteAccessState Implementation for web clients.</summary>
    public void SetRemoteAccessState(RemoteAccessState state) {
      // The route is the noun remoteAccess rather than the method name; the state object in the
      // body carries the setting.
      System.UriTemplate template = new System.UriTemplate("remoteAccess");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The RemoteAccessState value is the only argument.
      parameterList.Add(state);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetRemoteAccessState()");
        // In-process call under the contract name SetRemoteAccessState.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetRemoteAccessState", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetRemoteAccessState()");
        // POST with state as the body to the remoteAccess route.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), state, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.SetRemoteAccessState Async Implementation for web clients.</summary>
    public Task StartSetRemoteAccessState(RemoteAccessState state) {
      System.UriTemplate template = new System.UriTemplate("remoteAccess");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Same one-item list as the blocking form.
      parameterList.Add(state);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetRemoteAccessState()");
        // Asynchronous in-process call; the returned Task has no result.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetRemoteAccessState", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetRemoteAccessState()");
        // Asynchronous POST of the remote access state.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), state, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.SetWindowsFirewallState Implementation for web clients.</summary>
    public void SetWindowsFirewallState(WindowsFirewallState state) {
      // Noun route again; the desired firewall state travels in the body.
      System.UriTemplate template = new System.UriTemplate("windowsFirewall");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The WindowsFirewallState is the only argument for both paths.
      parameterList.Add(state);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetWindowsFirewallState()");
        // The contract method named SetWindowsFirewallState receives the state.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetWindowsFirewallState", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetWindowsFirewallState()");
        // POST with state as the body to windowsFirewall.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), state, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.SetWindowsFirewallState Async Implementation for web clients.</summary>
    public Task StartSetWindowsFirewallState(WindowsFirewallState state) {
      System.UriTemplate template = new System.UriTemplate("windowsFirewall");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // List built before the mode check from the single state argument.
      parameterList.Add(state);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetWindowsFirewallState()");
        // Asynchronous in-process firewall update.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetWindowsFirewallState", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetWindowsFirewallState()");
        // Asynchronous POST; the returned task is the request, not the timing continuation.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), state, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.SetProxyServer Implementation for web clients.</summary>
    public void SetProxyServer(ProxyServerSettings proxySettings) {
      // Route proxyServer; the settings object is carried only in the body.
      System.UriTemplate template = new System.UriTemplate("proxyServer");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The ProxyServerSettings object is the only argument.
      parameterList.Add(proxySettings);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetProxyServer()");
        // In-process SetProxyServer with the settings as its argument.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetProxyServer", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetProxyServer()");
        // POST with proxySettings as the body.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), proxySettings, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.SetProxyServer Async Implementation for web clients.</summary>
    public Task StartSetProxyServer(ProxyServerSettings proxySettings) {
      System.UriTemplate template = new System.UriTemplate("proxyServer");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Single-argument list, the same as the blocking form.
      parameterList.Add(proxySettings);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetProxyServer()");
        // Asynchronous in-process proxy update under the same label.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetProxyServer", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetProxyServer()");
        // Asynchronous POST of the proxy settings.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), proxySettings, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.SetInternetExplorerEnhancementState Implementation for web clients.</summary>
    public void SetInternetExplorerEnhancementState(InternetExplorerEnhancementState state) {
      // Abbreviated route string, used exactly as written; it does not follow the method name.
      System.UriTemplate template = new System.UriTemplate("ieEnchSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The InternetExplorerEnhancementState is the only argument.
      parameterList.Add(state);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetInternetExplorerEnhancementState()");
        // The contract method name is spelled out in full here, unlike the route.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetInternetExplorerEnhancementState", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetInternetExplorerEnhancementState()");
        // POST with state as the body to ieEnchSettings.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), state, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.SetInternetExplorerEnhancementState Async Implementation for web clients.</summary>
    public Task StartSetInternetExplorerEnhancementState(InternetExplorerEnhancementState state) {
      System.UriTemplate template = new System.UriTemplate("ieEnchSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Same one-item list as the blocking form.
      parameterList.Add(state);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetInternetExplorerEnhancementState()");
        // Asynchronous in-process call; no result value.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "SetInternetExplorerEnhancementState", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.SetInternetExplorerEnhancementState()");
        // Asynchronous POST of the enhancement state to the abbreviated route.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), state, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.EnableAllNetworkAdapters Implementation for web clients.</summary>
    public void EnableAllNetworkAdapters() {
      // Parameterless action on all adapters; the template has no variables.
      System.UriTemplate template = new System.UriTemplate("enableAllNetworkAdapters");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.EnableAllNetworkAdapters()");
        // Empty argument list, since the contract method takes none.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "EnableAllNetworkAdapters", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.EnableAllNetworkAdapters()");
        // GET with no body, like logoff and reboot.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.EnableAllNetworkAdapters Async Implementation for web clients.</summary>
    public Task StartEnableAllNetworkAdapters() {
      // Asynchronous form with the same route and GET verb.
      System.UriTemplate template = new System.UriTemplate("enableAllNetworkAdapters");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.EnableAllNetworkAdapters()");
        // Asynchronous in-process call with an empty list.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "EnableAllNetworkAdapters", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.EnableAllNetworkAdapters()");
        // Asynchronous GET; the caller gets the request task back at once.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), "GET");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.GetAllPhysicalAddresses Implementation for web clients.</summary>
    public StringCollection GetAllPhysicalAddresses() {
      // StringCollection here is the alias declared among the usings for the contracts' collection
      // type. Without that alias, the name would be ambiguous with
      // System.Collections.Specialized.StringCollection, which is also imported.
      System.UriTemplate template = new System.UriTemplate("getAllPhysicalAddresses");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllPhysicalAddresses()");
        // The generic argument is the aliased contracts StringCollection, typed on the in-process
        // result.
        var result = ExecuteInMemoryServiceCall<StringCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetAllPhysicalAddresses", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);
        return result;

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllPhysicalAddresses()");
        // POST with no body; the address list is returned as received.
        var result = ExecuteServiceCall<StringCollection>(template.BindByName(Uri, queryParameters), "POST");
        WebPerformanceLogger.Current.EndMark(mark);
        return result;
      }
    }

    /// <summary>IOperatingSystemManagement.GetAllPhysicalAddresses Async Implementation for web clients.</summary>
    public Task<StringCollection> StartGetAllPhysicalAddresses() {
      // Asynchronous form of the physical address query, same route and verb.
      System.UriTemplate template = new System.UriTemplate("getAllPhysicalAddresses");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllPhysicalAddresses()");
        // Task of the aliased StringCollection from the in-process call.
        var task = StartExecuteInMemoryServiceCall<StringCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetAllPhysicalAddresses", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllPhysicalAddresses()");
        // Asynchronous POST without a body; awaiting gives the address list.
        var task = StartExecuteServiceCall<StringCollection>(template.BindByName(Uri, queryParameters), "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.GetAllVirtualAddresses Implementation for web clients.</summary>
    public StringCollection GetAllVirtualAddresses() {
      // Counterpart of getAllPhysicalAddresses for the virtual addresses.
      System.UriTemplate template = new System.UriTemplate("getAllVirtualAddresses");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllVirtualAddresses()");
        // Typed in-process result, again the contracts StringCollection alias.
        var result = ExecuteInMemoryServiceCall<StringCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetAllVirtualAddresses", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);
        return result;

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllVirtualAddresses()");
        // POST with no body, matching the physical-address query.
        var result = ExecuteServiceCall<StringCollection>(template.BindByName(Uri, queryParameters), "POST");
        WebPerformanceLogger.Current.EndMark(mark);
        return result;
      }
    }

    /// <summary>IOperatingSystemManagement.GetAllVirtualAddresses Async Implementation for web clients.</summary>
    public Task<StringCollection> StartGetAllVirtualAddresses() {
      // Asynchronous virtual address query with the same route.
      System.UriTemplate template = new System.UriTemplate("getAllVirtualAddresses");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllVirtualAddresses()");
        // Asynchronous in-process call returning the typed collection task.
        var task = StartExecuteInMemoryServiceCall<StringCollection>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetAllVirtualAddresses", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetAllVirtualAddresses()");
        // The returned task yields the virtual address list.
        var task = StartExecuteServiceCall<StringCollection>(template.BindByName(Uri, queryParameters), "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.GetWindowsEditionType Implementation for web clients.</summary>
    public WindowsEditionType GetWindowsEditionType() {
      // Parameterless read; the route names the edition query.
      System.UriTemplate template = new System.UriTemplate("getWindowsEditionType");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetWindowsEditionType()");
        // WindowsEditionType comes back typed from the in-process call.
        var result = ExecuteInMemoryServiceCall<WindowsEditionType>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetWindowsEditionType", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);
        return result;

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetWindowsEditionType()");
        // GET with no body; the WindowsEditionType value is returned directly.
        var result = ExecuteServiceCall<WindowsEditionType>(template.BindByName(Uri, queryParameters), "GET");
        WebPerformanceLogger.Current.EndMark(mark);
        return result;
      }
    }

    /// <summary>IOperatingSystemManagement.GetWindowsEditionType Async Implementation for web clients.</summary>
    public Task<WindowsEditionType> StartGetWindowsEditionType() {
      // Asynchronous edition query with the same route.
      System.UriTemplate template = new System.UriTemplate("getWindowsEditionType");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetWindowsEditionType()");
        // Task<WindowsEditionType> from the in-process dispatch.
        var task = StartExecuteInMemoryServiceCall<WindowsEditionType>("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "GetWindowsEditionType", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.GetWindowsEditionType()");
        // Asynchronous GET; the continuation leaves the edition result untouched.
        var task = StartExecuteServiceCall<WindowsEditionType>(template.BindByName(Uri, queryParameters), "GET");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.ValidateIpv4NetworkAdapterSettings Implementation for web clients.</summary>
    public void ValidateIpv4NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection) {
      // IPv4 validation takes the same collection type as ConfigureNetworkAdapters, so one
      // collection can be validated and then applied.
      System.UriTemplate template = new System.UriTemplate("validateIpv4NetworkAdapterSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The whole collection is the single argument.
      parameterList.Add(adapterSettingsCollection);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv4NetworkAdapterSettings()");
        // In-process IPv4 validation; void, so only a normal return or an exception reports the
        // result.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateIpv4NetworkAdapterSettings", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv4NetworkAdapterSettings()");
        // POST with the collection as the body.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), adapterSettingsCollection, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.ValidateIpv4NetworkAdapterSettings Async Implementation for web clients.</summary>
    public Task StartValidateIpv4NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection) {
      System.UriTemplate template = new System.UriTemplate("validateIpv4NetworkAdapterSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // One-item list holding the collection, the same as the blocking form.
      parameterList.Add(adapterSettingsCollection);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv4NetworkAdapterSettings()");
        // Asynchronous in-process IPv4 validation; a failure surfaces on the returned task.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateIpv4NetworkAdapterSettings", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv4NetworkAdapterSettings()");
        // Asynchronous POST of the collection to the IPv4 validation route.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), adapterSettingsCollection, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.ValidateIpv6NetworkAdapterSettings Implementation for web clients.</summary>
    public void ValidateIpv6NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection) {
      // Same shape as the IPv4 validator, with a separate route for IPv6.
      System.UriTemplate template = new System.UriTemplate("validateIpv6NetworkAdapterSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The collection is again the only argument.
      parameterList.Add(adapterSettingsCollection);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv6NetworkAdapterSettings()");
        // The in-process call targets ValidateIpv6NetworkAdapterSettings by name.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateIpv6NetworkAdapterSettings", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv6NetworkAdapterSettings()");
        // POST with the collection as the body to the IPv6 route.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), adapterSettingsCollection, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.ValidateIpv6NetworkAdapterSettings Async Implementation for web clients.</summary>
    public Task StartValidateIpv6NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection) {
      System.UriTemplate template = new System.UriTemplate("validateIpv6NetworkAdapterSettings");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Single-argument list built before the branch.
      parameterList.Add(adapterSettingsCollection);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv6NetworkAdapterSettings()");
        // Asynchronous in-process IPv6 validation.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateIpv6NetworkAdapterSettings", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateIpv6NetworkAdapterSettings()");
        // Asynchronous POST; the returned task reflects the validation request itself.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), adapterSettingsCollection, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
    
    /// <summary>IOperatingSystemManagement.ValidateHostName Implementation for web clients.</summary>
    public void ValidateHostName(string hostName) {
      // Route validateHostName; the name is sent in the body, not in the URL.
      System.UriTemplate template = new System.UriTemplate("validateHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // The host name string is the only argument.
      parameterList.Add(hostName);
      if (DoInMemoryCalls) {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateHostName()");
        // In-process validation; the void result means success is a normal return.
        ExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateHostName", parameterList);
        WebPerformanceLogger.Current.EndMark(mark);

      } else {
        string mark = WebPerformanceLogger.Current is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        WebPerformanceLogger.Current.StartMark(mark, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateHostName()");
        // The host name string goes out by POST here, while SetHostName sends the same kind of
        // argument with GET.
        ExecuteServiceCall(template.BindByName(Uri, queryParameters), hostName, "POST");
        WebPerformanceLogger.Current.EndMark(mark);
      }
    }

    /// <summary>IOperatingSystemManagement.ValidateHostName Async Implementation for web clients.</summary>
    public Task StartValidateHostName(string hostName) {
      System.UriTemplate template = new System.UriTemplate("validateHostName");
      NameValueCollection queryParameters = new NameValueCollection();
      var parameterList = new System.Collections.Generic.List<object>();
      // Same one-item list as the blocking ValidateHostName.
      parameterList.Add(hostName);
      if (DoInMemoryCalls) {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateHostName()");
        // Asynchronous in-process validation of the host name.
        var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement", "ValidateHostName", parameterList);
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;

      } else {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.OperatingSystem.IOperatingSystemManagement.ValidateHostName()");
        // Asynchronous POST of the host name; the mark continuation runs whatever the outcome.
        var task = StartExecuteServiceCall(template.BindByName(Uri, queryParameters), hostName, "POST");
        task.ContinueWith(t => { performanceLogger.EndMark(tag); });
        return task;
      }
    }
  }
}

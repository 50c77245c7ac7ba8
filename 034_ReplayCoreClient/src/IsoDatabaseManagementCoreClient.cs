/*
 * Lists and deletes ISO entries through one of two paths: an in-process call by contract and
 * operation name, or an HTTP request against the "isos" routes under this client's base address.
 * The DoInMemoryCalls flag chosen at construction picks the path on every call, except the
 * ETag-aware listing methods, which always go over HTTP. Each call is wrapped in a start/end mark
 * on the current WebPerformanceLogger under the contract's method name. Blocking methods end the
 * mark after the call returns. The Start variants end it in a continuation when the returned task
 * completes.
 */
namespace Replay.Core.Client {
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Net;
  using System.ServiceModel;
  using System.ServiceModel.Dispatcher;
  using System.Threading.Tasks;
  using Replay.Core.Contracts.BootCdBuilder;
  using Replay.Profiling;
  using WCFClientBase;

  public class IsoDatabaseManagementCoreClient : ClientBase, IIsoDatabaseManagementCoreClient {
    internal IsoDatabaseManagementCoreClient(IClientAuthentication clientProxy, Uri uri, Boolean doInMemoryCalls, Boolean includeTimestampIntoRequest)
      : base(clientProxy, new Uri(uri, "bootcdbuilder/")) {
      DoInMemoryCalls = doInMemoryCalls;
      IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }
    #region "ResetConnection"
    public void ResetConnection() {
      ResetConnection(Uri);
    }
    #endregion

    #region "GetAllIsoEntries"
    public GetAllIsoEntriesResponse GetAllIsoEntries() {
      UriTemplate uriTemplate = new UriTemplate("isos");
      // The "isos" template has no variables, so the binding parameters stay empty.
      NameValueCollection parameters = new NameValueCollection();
      // Only the in-memory path reads args, and it is empty because the operation takes no
      // arguments.
      IEnumerable<Object> args = new List<Object>();

      if (DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        // A fresh GUID is made only when the logger is the concrete
        // WebPerformanceLoggerImplementation; otherwise an empty id is passed. The same id value
        // must reach the matching EndMark so the two marks pair up.
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.GetAllIsoEntries()");
        // The in-memory call is resolved by the contract's full interface name plus the operation
        // name, with no URL involved.
        var result = ExecuteInMemoryServiceCall<GetAllIsoEntriesResponse>("Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement", "GetAllIsoEntries", args);
        logger.EndMark(id);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.GetAllIsoEntries()");
        // BindByName joins the template path onto the rebased Uri set in the constructor.
        Uri url = uriTemplate.BindByName(Uri, parameters);
        var result = ExecuteServiceCall<GetAllIsoEntriesResponse>(url, WebRequestMethods.Http.Get);
        logger.EndMark(id);
        return result;
      }
    }
    #endregion

    #region "StartGetAllIsoEntries"
    public Task<GetAllIsoEntriesResponse> StartGetAllIsoEntries() {
      UriTemplate uriTemplate = new UriTemplate("isos");
      NameValueCollection parameters = new NameValueCollection();
      IEnumerable<Object> args = new List<Object>();

      if (DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.GetAllIsoEntries()");
        var task = StartExecuteInMemoryServiceCall<GetAllIsoEntriesResponse>("Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement", "GetAllIsoEntries", args);
        // The continuation is registered with default options, so it runs whether the task
        // completes, faults or is cancelled.
        task.ContinueWith(t => {
          logger.EndMark(id);
        });
        // The original task is returned, not the continuation, so callers see the call's own
        // result or exception.
        return task;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.GetAllIsoEntries()");
        Uri url = uriTemplate.BindByName(Uri, parameters);
        var task = StartExecuteServiceCall<GetAllIsoEntriesResponse>(url, WebRequestMethods.Http.Get);
        task.ContinueWith(t => {
          logger.EndMark(id);
        });
        return task;
      }
    }
    #endregion

    #region "CachedGetAllIsoEntries"
    /// <summary>
    /// There is no DoInMemoryCalls branch here; the request always goes over HTTP. The args list is
    /// built but never read.
    /// </summary>
    public CachedResponse<GetAllIsoEntriesResponse> CachedGetAllIsoEntries(string knownETag) {
      UriTemplate uriTemplate = new UriTemplate("isos");
      NameValueCollection parameters = new NameValueCollection();
      IEnumerable<Object> args = new List<Object>();

      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.GetAllIsoEntries()");
      Uri url = uriTemplate.BindByName(Uri, parameters);

      // The caller's last known ETag is handed to the base overload, which returns the result
      // wrapped in a CachedResponse.
      var result = ExecuteServiceCall<GetAllIsoEntriesResponse>(url, WebRequestMethods.Http.Get, knownETag);
      logger.EndMark(id);
      return result;
    }
    #endregion

    #region "StartCachedGetAllIsoEntries"
    public Task<CachedResponse<GetAllIsoEntriesResponse>> StartCachedGetAllIsoEntries(string knownETag) {
      UriTemplate uriTemplate = new UriTemplate("isos");
      NameValueCollection parameters = new NameValueCollection();
      IEnumerable<Object> args = new List<Object>();

      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.GetAllIsoEntries()");
      Uri url = uriTemplate.BindByName(Uri, parameters);
      // This is the same HTTP-only path as the blocking cached call, with the end mark moved into
      // a continuation.
      var task = StartExecuteServiceCall<GetAllIsoEntriesResponse>(url, WebRequestMethods.Http.Get, knownETag);
      task.ContinueWith(t => {
        logger.EndMark(id);
      });
      return task;
    }
    #endregion

    #region "DeleteIsoEntry"
    public void DeleteIsoEntry(string entryId) {
      UriTemplate uriTemplate = new UriTemplate("isos/{entryId}");
      NameValueCollection parameters = new NameValueCollection();
      // The id is encoded before it is bound into the {entryId} path segment. The in-memory path
      // below receives the raw, unencoded value through args instead.
      parameters.Add("entryId", ParameterEncoder.Encode(entryId));
      IEnumerable<Object> args = new List<Object> {
        entryId
      };

      if (DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.DeleteIsoEntry()");
        // The non-generic overload is used because the operation returns nothing.
        ExecuteInMemoryServiceCall("Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement", "DeleteIsoEntry", args);
        logger.EndMark(id);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.DeleteIsoEntry()");
        Uri url = uriTemplate.BindByName(Uri, parameters);
        // The DELETE verb is written as a literal because WebRequestMethods.Http has no DELETE
        // member. No response body is read.
        ExecuteServiceCall(url, "DELETE");
        logger.EndMark(id);
      }
    }
    #endregion

    #region "StartDeleteIsoEntry"
    public Task StartDeleteIsoEntry(string entryId) {
      UriTemplate uriTemplate = new UriTemplate("isos/{entryId}");
      NameValueCollection parameters = new NameValueCollection();
      parameters.Add("entryId", ParameterEncoder.Encode(entryId));
      IEnumerable<Object> args = new List<Object> {
        entryId
      };

      if (DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.DeleteIsoEntry()");
        // The non-generic task only signals completion; the continuation ends the mark whatever
        // the outcome.
        var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement", "DeleteIsoEntry", args);
        task.ContinueWith(t => {
          logger.EndMark(id);
        });
        return task;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(id, "WCF", "Replay.Core.Contracts.BootCdBuilder.IIsoDatabaseManagement.DeleteIsoEntry()");
        Uri url = uriTemplate.BindByName(Uri, parameters);
        // This is the asynchronous counterpart of the DELETE request above, bound to the same
        // encoded URL.
        var task = StartExecuteServiceCall(url, "DELETE");
        task.ContinueWith(t => {
          logger.EndMark(id);
        });
        return task;
      }
    }
    #endregion
  }
}

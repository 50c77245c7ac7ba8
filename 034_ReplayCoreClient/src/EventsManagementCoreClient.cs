/*
 * Client-side proxy for the events service. Most operations reach the service in one of two ways,
 * chosen by DoInMemoryCalls: an HTTP request under the "events/" address, or an in-memory call
 * that names the contract interface and method as strings. Each operation builds a path template,
 * a collection of encoded path values and an argument list, then takes one branch. Calls are
 * bracketed by StartMark and EndMark on the logger that is current at call time; Start variants
 * return the underlying task and close the mark in a continuation. Cached variants have no
 * in-memory branch and send a known ETag with an HTTP GET, returning a CachedResponse.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.Configuration;
using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email;
using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client {
  /// <summary>
  /// Each operation comes as a blocking method and a Start method returning a Task, and some also
  /// have a Cached pair. The bodies in a set are identical apart from the execute call, so a change
  /// to a route, verb or argument list must be repeated in every member of the set. The two
  /// branches must also stay in step: the HTTP route and body on one side, and the contract method
  /// name and argument order on the other.
  /// </summary>
  public class EventsManagementCoreClient : ClientBase, IEventsManagementCoreClient {
    internal EventsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
      : base(clientProxy, new Uri(uri, "events/")) {
      // DoInMemoryCalls is read at the start of every non-cached operation below to pick the
      // in-memory or HTTP branch. Changing it after construction changes the path taken by later
      // calls.
      this.DoInMemoryCalls = doInMemoryCalls;
      this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    /// <summary>
    /// Delegates to the base ResetConnection overload with this client's Uri, the same address that
    /// every template below is bound against.
    /// </summary>
    public void ResetConnection() {
      this.ResetConnection(this.Uri);
    }

    /// <summary>
    /// The date range is sent as the request body of a PUT to cachedEventsDateParam. That route has
    /// no placeholders, so the parameter collection stays empty. In memory the same range is the
    /// only argument. Both branches yield an EventSummariesCollection.
    /// </summary>
    public EventSummariesCollection GetCachedEventsByDate(EventsDateRange eventsDateRange) {
      UriTemplate cachedEventsDateParamTemplate = new UriTemplate("cachedEventsDateParam");
      NameValueCollection cachedEventsDateParamParameters = new NameValueCollection();
      // Only the in-memory branch reads this list; the HTTP branch sends eventsDateRange directly
      // as the body.
      List<object> cachedEventsDateParamArguments = new List<object>();
      cachedEventsDateParamArguments.Add(eventsDateRange);
      if (this.DoInMemoryCalls) {
        // The logger is read from WebPerformanceLogger.Current on every call rather than kept in a
        // field, so each call is timed by whichever logger is current when it starts.
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        // A new GUID is created only when the current logger is a
        // WebPerformanceLoggerImplementation. The same tag string is passed to StartMark and later
        // to EndMark, which ties the two calls of one operation together.
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        // The category is the fixed string "WCF" and the label names the contract method. Both
        // branches use the same label, so in-memory and HTTP timings of one operation are recorded
        // under one name.
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetCachedEventsByDate()");
        // The interface and method are identified only by these string literals. Renaming the
        // contract method or moving the interface to another namespace means editing these strings
        // in both the blocking and Start forms.
        EventSummariesCollection result = this.ExecuteInMemoryServiceCall<EventSummariesCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetCachedEventsByDate", cachedEventsDateParamArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetCachedEventsByDate()");
        // Binding joins this.Uri with the template to form the request address. The range is
        // passed separately as the body, and PUT is the verb the route expects here.
        EventSummariesCollection result = this.ExecuteServiceCall<EventSummariesCollection, EventsDateRange>(cachedEventsDateParamTemplate.BindByName(this.Uri, cachedEventsDateParamParameters), eventsDateRange, "PUT");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetCachedEventsByDate, with the same route, verb and argument. The task from
    /// the base call is returned as is, and the caller decides when to wait for it.
    /// </summary>
    public Task<EventSummariesCollection> StartGetCachedEventsByDate(EventsDateRange eventsDateRange) {
      UriTemplate cachedEventsDateParamTemplate = new UriTemplate("cachedEventsDateParam");
      NameValueCollection cachedEventsDateParamParameters = new NameValueCollection();
      List<object> cachedEventsDateParamArguments = new List<object>();
      cachedEventsDateParamArguments.Add(eventsDateRange);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetCachedEventsByDate()");
        Task<EventSummariesCollection> result = this.StartExecuteInMemoryServiceCall<EventSummariesCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetCachedEventsByDate", cachedEventsDateParamArguments);
        // ContinueWith without options runs once the task finishes in any state, whether it
        // succeeds, faults or is cancelled, so the mark is closed on each outcome. Only the
        // original task is returned, not the continuation, so awaiting the result does not wait
        // for EndMark.
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetCachedEventsByDate()");
        Task<EventSummariesCollection> result = this.StartExecuteServiceCall<EventSummariesCollection, EventsDateRange>(cachedEventsDateParamTemplate.BindByName(this.Uri, cachedEventsDateParamParameters), eventsDateRange, "PUT");
        // The continuation captures this branch's own logger and logTag, so it closes the mark
        // that was opened just above even if Current has changed by then.
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// agentId is encoded and bound into agents/{agentId}/all, and the request is a DELETE with no
    /// body and no result. In memory the raw, unencoded agentId is the only argument.
    /// </summary>
    public void DismissAllAgentAlerts(string agentId) {
      UriTemplate dismissAllAgentAlertsTemplate = new UriTemplate("agents/{agentId}/all");
      NameValueCollection dismissAllAgentAlertsParameters = new NameValueCollection();
      // The key "agentId" must match the template placeholder exactly, because binding is by name.
      // Only the path value is encoded; the argument list below keeps the raw string.
      dismissAllAgentAlertsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> dismissAllAgentAlertsArguments = new List<object>();
      dismissAllAgentAlertsArguments.Add(agentId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllAgentAlerts()");
        // The untyped in-memory overload is used because this operation returns nothing.
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "DismissAllAgentAlerts", dismissAllAgentAlertsArguments);
        logger.EndMark(logTag);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllAgentAlerts()");
        // The untyped ExecuteServiceCall overload takes just the bound address and the verb;
        // nothing is sent in the body and nothing is read back.
        this.ExecuteServiceCall(dismissAllAgentAlertsTemplate.BindByName(this.Uri, dismissAllAgentAlertsParameters), "DELETE");
        logger.EndMark(logTag);
      }
    }

    /// <summary>
    /// Start form of DismissAllAgentAlerts. It returns a plain Task that completes when the DELETE
    /// or the in-memory call does; EndMark runs in a continuation that is not part of the returned
    /// task.
    /// </summary>
    public Task StartDismissAllAgentAlerts(string agentId) {
      UriTemplate dismissAllAgentAlertsTemplate = new UriTemplate("agents/{agentId}/all");
      NameValueCollection dismissAllAgentAlertsParameters = new NameValueCollection();
      dismissAllAgentAlertsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> dismissAllAgentAlertsArguments = new List<object>();
      dismissAllAgentAlertsArguments.Add(agentId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllAgentAlerts()");
        // The untyped StartExecuteInMemoryServiceCall overload returns a Task with no result,
        // matching the void contract method.
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "DismissAllAgentAlerts", dismissAllAgentAlertsArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllAgentAlerts()");
        Task result = this.StartExecuteServiceCall(dismissAllAgentAlertsTemplate.BindByName(this.Uri, dismissAllAgentAlertsParameters), "DELETE");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Takes no input: the HTTP branch sends a DELETE to core/all with an empty parameter
    /// collection. The in-memory branch passes an empty argument list, so the contract method is
    /// invoked with no arguments.
    /// </summary>
    public void DismissAllCoreAlerts() {
      UriTemplate dismissAllCoreAlertsTemplate = new UriTemplate("core/all");
      NameValueCollection dismissAllCoreAlertsParameters = new NameValueCollection();
      List<object> dismissAllCoreAlertsArguments = new List<object>();
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllCoreAlerts()");
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "DismissAllCoreAlerts", dismissAllCoreAlertsArguments);
        logger.EndMark(logTag);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllCoreAlerts()");
        // The route has no placeholders, so binding against the empty collection just appends
        // core/all to this.Uri.
        this.ExecuteServiceCall(dismissAllCoreAlertsTemplate.BindByName(this.Uri, dismissAllCoreAlertsParameters), "DELETE");
        logger.EndMark(logTag);
      }
    }

    /// <summary>
    /// Start form of DismissAllCoreAlerts, with the same empty route values and argument list. The
    /// mark is closed by the continuation whatever the task's outcome.
    /// </summary>
    public Task StartDismissAllCoreAlerts() {
      UriTemplate dismissAllCoreAlertsTemplate = new UriTemplate("core/all");
      NameValueCollection dismissAllCoreAlertsParameters = new NameValueCollection();
      List<object> dismissAllCoreAlertsArguments = new List<object>();
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllCoreAlerts()");
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "DismissAllCoreAlerts", dismissAllCoreAlertsArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissAllCoreAlerts()");
        Task result = this.StartExecuteServiceCall(dismissAllCoreAlertsTemplate.BindByName(this.Uri, dismissAllCoreAlertsParameters), "DELETE");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Sends a GET to types with no path values, or makes an in-memory call with no arguments. The
    /// result is an EventTypeGroupInfoCollection in both branches.
    /// </summary>
    public EventTypeGroupInfoCollection GetEventTypes() {
      UriTemplate getEventTypesTemplate = new UriTemplate("types");
      NameValueCollection getEventTypesParameters = new NameValueCollection();
      List<object> getEventTypesArguments = new List<object>();
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventTypes()");
        EventTypeGroupInfoCollection result = this.ExecuteInMemoryServiceCall<EventTypeGroupInfoCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetEventTypes", getEventTypesArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventTypes()");
        // ExecuteServiceCall with one type argument and no body names the result type here. GET
        // carries nothing but the address.
        EventTypeGroupInfoCollection result = this.ExecuteServiceCall<EventTypeGroupInfoCollection>(getEventTypesTemplate.BindByName(this.Uri, getEventTypesParameters), "GET");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetEventTypes. It returns the typed task from the base, so callers read the
    /// collection from the task result after it completes.
    /// </summary>
    public Task<EventTypeGroupInfoCollection> StartGetEventTypes() {
      UriTemplate getEventTypesTemplate = new UriTemplate("types");
      NameValueCollection getEventTypesParameters = new NameValueCollection();
      List<object> getEventTypesArguments = new List<object>();
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventTypes()");
        Task<EventTypeGroupInfoCollection> result = this.StartExecuteInMemoryServiceCall<EventTypeGroupInfoCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetEventTypes", getEventTypesArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventTypes()");
        Task<EventTypeGroupInfoCollection> result = this.StartExecuteServiceCall<EventTypeGroupInfoCollection>(getEventTypesTemplate.BindByName(this.Uri, getEventTypesParameters), "GET");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Never consults DoInMemoryCalls: it always issues an HTTP GET to types, passing knownETag as
    /// a third argument, and returns the base's CachedResponse. The mark uses the same label as
    /// GetEventTypes, so cached and plain fetches are recorded under one name.
    /// </summary>
    public CachedResponse<EventTypeGroupInfoCollection> CachedGetEventTypes(string knownETag) {
      UriTemplate getEventTypesTemplate = new UriTemplate("types");
      NameValueCollection getEventTypesParameters = new NameValueCollection();
      List<object> getEventTypesArguments = new List<object>();
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventTypes()");
      // The ETag the caller already holds is handed to the base together with the verb. The
      // response wrapper comes back from this call, not from the caller.
      CachedResponse<EventTypeGroupInfoCollection> result = this.ExecuteServiceCall<EventTypeGroupInfoCollection>(getEventTypesTemplate.BindByName(this.Uri, getEventTypesParameters), "GET", knownETag);
      logger.EndMark(logTag);
      return result;
    }

    /// <summary>
    /// Start form of CachedGetEventTypes. It always goes over HTTP with the known ETag and returns
    /// the base task of CachedResponse, with EndMark attached as a continuation.
    /// </summary>
    public Task<CachedResponse<EventTypeGroupInfoCollection>> StartCachedGetEventTypes(string knownETag) {
      UriTemplate getEventTypesTemplate = new UriTemplate("types");
      NameValueCollection getEventTypesParameters = new NameValueCollection();
      List<object> getEventTypesArguments = new List<object>();
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventTypes()");
      Task<CachedResponse<EventTypeGroupInfoCollection>> result = this.StartExecuteServiceCall<EventTypeGroupInfoCollection>(getEventTypesTemplate.BindByName(this.Uri, getEventTypesParameters), "GET", knownETag);
      result.ContinueWith(t => logger.EndMark(logTag));
      return result;
    }

    /// <summary>
    /// Fetches one event by its id. The id is encoded into event/{eventId} and requested with GET.
    /// DismissEvent uses the same template with DELETE, so six methods share this route and differ
    /// only by verb.
    /// </summary>
    public EventDetail GetDetailsForEvent(string eventId) {
      UriTemplate getDetailsForEventTemplate = new UriTemplate("event/{eventId}");
      NameValueCollection getDetailsForEventParameters = new NameValueCollection();
      // The encoded id fills the eventId placeholder. For in-memory calls the raw id is added to
      // the argument list below instead.
      getDetailsForEventParameters.Add("eventId", ParameterEncoder.Encode(eventId));
      List<object> getDetailsForEventArguments = new List<object>();
      getDetailsForEventArguments.Add(eventId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetDetailsForEvent()");
        EventDetail result = this.ExecuteInMemoryServiceCall<EventDetail>("Replay.Core.Contracts.Events.IEventsManagement", "GetDetailsForEvent", getDetailsForEventArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetDetailsForEvent()");
        // GET with no body; the single type argument gives the result type EventDetail.
        EventDetail result = this.ExecuteServiceCall<EventDetail>(getDetailsForEventTemplate.BindByName(this.Uri, getDetailsForEventParameters), "GET");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetDetailsForEvent, with the same encoded route and verb. It returns the typed
    /// task directly so the caller can await the EventDetail.
    /// </summary>
    public Task<EventDetail> StartGetDetailsForEvent(string eventId) {
      UriTemplate getDetailsForEventTemplate = new UriTemplate("event/{eventId}");
      NameValueCollection getDetailsForEventParameters = new NameValueCollection();
      getDetailsForEventParameters.Add("eventId", ParameterEncoder.Encode(eventId));
      List<object> getDetailsForEventArguments = new List<object>();
      getDetailsForEventArguments.Add(eventId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetDetailsForEvent()");
        Task<EventDetail> result = this.StartExecuteInMemoryServiceCall<EventDetail>("Replay.Core.Contracts.Events.IEventsManagement", "GetDetailsForEvent", getDetailsForEventArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetDetailsForEvent()");
        Task<EventDetail> result = this.StartExecuteServiceCall<EventDetail>(getDetailsForEventTemplate.BindByName(this.Uri, getDetailsForEventParameters), "GET");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Cached fetch of one event, always over HTTP whatever DoInMemoryCalls holds. The id is
    /// encoded into event/{eventId} as in GetDetailsForEvent, knownETag goes to the base, and a
    /// CachedResponse of EventDetail comes back.
    /// </summary>
    public CachedResponse<EventDetail> CachedGetDetailsForEvent(string eventId, string knownETag) {
      UriTemplate getDetailsForEventTemplate = new UriTemplate("event/{eventId}");
      NameValueCollection getDetailsForEventParameters = new NameValueCollection();
      getDetailsForEventParameters.Add("eventId", ParameterEncoder.Encode(eventId));
      List<object> getDetailsForEventArguments = new List<object>();
      getDetailsForEventArguments.Add(eventId);
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetDetailsForEvent()");
      // Uses the three-argument overload that takes the known ETag after the verb, so the base
      // returns a CachedResponse instead of a bare EventDetail.
      CachedResponse<EventDetail> result = this.ExecuteServiceCall<EventDetail>(getDetailsForEventTemplate.BindByName(this.Uri, getDetailsForEventParameters), "GET", knownETag);
      logger.EndMark(logTag);
      return result;
    }

    /// <summary>
    /// Start form of CachedGetDetailsForEvent. It returns the base task and closes the
    /// GetDetailsForEvent-labelled mark in a continuation.
    /// </summary>
    public Task<CachedResponse<EventDetail>> StartCachedGetDetailsForEvent(string eventId, string knownETag) {
      UriTemplate getDetailsForEventTemplate = new UriTemplate("event/{eventId}");
      NameValueCollection getDetailsForEventParameters = new NameValueCollection();
      getDetailsForEventParameters.Add("eventId", ParameterEncoder.Encode(eventId));
      List<object> getDetailsForEventArguments = new List<object>();
      getDetailsForEventArguments.Add(eventId);
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetDetailsForEvent()");
      Task<CachedResponse<EventDetail>> result = this.StartExecuteServiceCall<EventDetail>(getDetailsForEventTemplate.BindByName(this.Uri, getDetailsForEventParameters), "GET", knownETag);
      result.ContinueWith(t => logger.EndMark(logTag));
      return result;
    }

    /// <summary>
    /// Dismisses one event: a DELETE to event/{eventId}, the same route GetDetailsForEvent reads
    /// with GET. In memory the raw id is the only argument, and nothing is returned in either
    /// branch.
    /// </summary>
    public void DismissEvent(string eventId) {
      UriTemplate dismissEventTemplate = new UriTemplate("event/{eventId}");
      NameValueCollection dismissEventParameters = new NameValueCollection();
      dismissEventParameters.Add("eventId", ParameterEncoder.Encode(eventId));
      List<object> dismissEventArguments = new List<object>();
      dismissEventArguments.Add(eventId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissEvent()");
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "DismissEvent", dismissEventArguments);
        logger.EndMark(logTag);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissEvent()");
        // Only the verb separates this request from the GET in GetDetailsForEvent, so changing the
        // template in one place without the other splits the two operations onto different routes.
        this.ExecuteServiceCall(dismissEventTemplate.BindByName(this.Uri, dismissEventParameters), "DELETE");
        logger.EndMark(logTag);
      }
    }

    /// <summary>
    /// Start form of DismissEvent. It returns a plain Task from the base and attaches EndMark as a
    /// continuation that also runs after a fault or cancellation.
    /// </summary>
    public Task StartDismissEvent(string eventId) {
      UriTemplate dismissEventTemplate = new UriTemplate("event/{eventId}");
      NameValueCollection dismissEventParameters = new NameValueCollection();
      dismissEventParameters.Add("eventId", ParameterEncoder.Encode(eventId));
      List<object> dismissEventArguments = new List<object>();
      dismissEventArguments.Add(eventId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissEvent()");
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "DismissEvent", dismissEventArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.DismissEvent()");
        Task result = this.StartExecuteServiceCall(dismissEventTemplate.BindByName(this.Uri, dismissEventParameters), "DELETE");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Reads the events configuration with a GET to config, the same path SetConfiguration writes
    /// with POST. The in-memory call passes no arguments.
    /// </summary>
    public EventsConfiguration GetConfiguration() {
      UriTemplate getConfigurationTemplate = new UriTemplate("config");
      NameValueCollection getConfigurationParameters = new NameValueCollection();
      List<object> getConfigurationArguments = new List<object>();
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetConfiguration()");
        EventsConfiguration result = this.ExecuteInMemoryServiceCall<EventsConfiguration>("Replay.Core.Contracts.Events.IEventsManagement", "GetConfiguration", getConfigurationArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetConfiguration()");
        // GET with no path values and no body; the result type is EventsConfiguration.
        EventsConfiguration result = this.ExecuteServiceCall<EventsConfiguration>(getConfigurationTemplate.BindByName(this.Uri, getConfigurationParameters), "GET");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetConfiguration, with the same route and empty argument list. It returns the
    /// typed task and closes the mark when the task finishes.
    /// </summary>
    public Task<EventsConfiguration> StartGetConfiguration() {
      UriTemplate getConfigurationTemplate = new UriTemplate("config");
      NameValueCollection getConfigurationParameters = new NameValueCollection();
      List<object> getConfigurationArguments = new List<object>();
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetConfiguration()");
        Task<EventsConfiguration> result = this.StartExecuteInMemoryServiceCall<EventsConfiguration>("Replay.Core.Contracts.Events.IEventsManagement", "GetConfiguration", getConfigurationArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetConfiguration()");
        Task<EventsConfiguration> result = this.StartExecuteServiceCall<EventsConfiguration>(getConfigurationTemplate.BindByName(this.Uri, getConfigurationParameters), "GET");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Cached read of the configuration, always over HTTP with knownETag, whatever DoInMemoryCalls
    /// is. It is timed under the GetConfiguration label.
    /// </summary>
    public CachedResponse<EventsConfiguration> CachedGetConfiguration(string knownETag) {
      UriTemplate getConfigurationTemplate = new UriTemplate("config");
      NameValueCollection getConfigurationParameters = new NameValueCollection();
      List<object> getConfigurationArguments = new List<object>();
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetConfiguration()");
      CachedResponse<EventsConfiguration> result = this.ExecuteServiceCall<EventsConfiguration>(getConfigurationTemplate.BindByName(this.Uri, getConfigurationParameters), "GET", knownETag);
      logger.EndMark(logTag);
      return result;
    }

    /// <summary>
    /// Start form of CachedGetConfiguration. It returns the base task of CachedResponse of
    /// EventsConfiguration, with EndMark attached as a continuation.
    /// </summary>
    public Task<CachedResponse<EventsConfiguration>> StartCachedGetConfiguration(string knownETag) {
      UriTemplate getConfigurationTemplate = new UriTemplate("config");
      NameValueCollection getConfigurationParameters = new NameValueCollection();
      List<object> getConfigurationArguments = new List<object>();
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetConfiguration()");
      Task<CachedResponse<EventsConfiguration>> result = this.StartExecuteServiceCall<EventsConfiguration>(getConfigurationTemplate.BindByName(this.Uri, getConfigurationParameters), "GET", knownETag);
      result.ContinueWith(t => logger.EndMark(logTag));
      return result;
    }

    /// <summary>
    /// Writes the configuration by sending it as the body of a POST to config. In memory the
    /// configuration object is the only argument. No result is returned to the caller in either
    /// branch.
    /// </summary>
    public void SetConfiguration(EventsConfiguration config) {
      UriTemplate setConfigurationTemplate = new UriTemplate("config");
      NameValueCollection setConfigurationParameters = new NameValueCollection();
      List<object> setConfigurationArguments = new List<object>();
      setConfigurationArguments.Add(config);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetConfiguration()");
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "SetConfiguration", setConfigurationArguments);
        logger.EndMark(logTag);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetConfiguration()");
        // The type argument matches the body, config. The call's result, if any, is not read,
        // because SetConfiguration returns void.
        this.ExecuteServiceCall<EventsConfiguration>(setConfigurationTemplate.BindByName(this.Uri, setConfigurationParameters), config, "POST");
        logger.EndMark(logTag);
      }
    }

    /// <summary>
    /// Start form of SetConfiguration. It returns the base task as a plain Task, so the caller can
    /// await completion but receives no value.
    /// </summary>
    public Task StartSetConfiguration(EventsConfiguration config) {
      UriTemplate setConfigurationTemplate = new UriTemplate("config");
      NameValueCollection setConfigurationParameters = new NameValueCollection();
      List<object> setConfigurationArguments = new List<object>();
      setConfigurationArguments.Add(config);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetConfiguration()");
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "SetConfiguration", setConfigurationArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetConfiguration()");
        Task result = this.StartExecuteServiceCall<EventsConfiguration>(setConfigurationTemplate.BindByName(this.Uri, setConfigurationParameters), config, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Posts a SendTestEventEmailRequest as the body to config/email/test. The route has no
    /// placeholders, so everything the service needs travels in the request object. In memory the
    /// request is the only argument.
    /// </summary>
    public void SendTestEmail(SendTestEventEmailRequest request) {
      UriTemplate sendTestEmailTemplate = new UriTemplate("config/email/test");
      NameValueCollection sendTestEmailParameters = new NameValueCollection();
      List<object> sendTestEmailArguments = new List<object>();
      sendTestEmailArguments.Add(request);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SendTestEmail()");
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "SendTestEmail", sendTestEmailArguments);
        logger.EndMark(logTag);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SendTestEmail()");
        // As with SetConfiguration, the type argument matches the body and any returned value is
        // ignored.
        this.ExecuteServiceCall<SendTestEventEmailRequest>(sendTestEmailTemplate.BindByName(this.Uri, sendTestEmailParameters), request, "POST");
        logger.EndMark(logTag);
      }
    }

    /// <summary>
    /// Start form of SendTestEmail. The returned Task completes when the POST or in-memory call
    /// finishes, and the mark is closed afterwards in a continuation.
    /// </summary>
    public Task StartSendTestEmail(SendTestEventEmailRequest request) {
      UriTemplate sendTestEmailTemplate = new UriTemplate("config/email/test");
      NameValueCollection sendTestEmailParameters = new NameValueCollection();
      List<object> sendTestEmailArguments = new List<object>();
      sendTestEmailArguments.Add(request);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SendTestEmail()");
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "SendTestEmail", sendTestEmailArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SendTestEmail()");
        Task result = this.StartExecuteServiceCall<SendTestEventEmailRequest>(sendTestEmailTemplate.BindByName(this.Uri, sendTestEmailParameters), request, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Reads one agent's alert settings with a GET to config/agents/{agentId}, the route
    /// SetAgentAlertsSettings writes with POST. The id is encoded for the path and passed raw for
    /// the in-memory call.
    /// </summary>
    public AgentAlertSettings GetAgentAlertsSettings(string agentId) {
      UriTemplate getAgentAlertsSettingsTemplate = new UriTemplate("config/agents/{agentId}");
      NameValueCollection getAgentAlertsSettingsParameters = new NameValueCollection();
      // The placeholder name in the template and this key must stay identical, or binding cannot
      // fill the agent segment.
      getAgentAlertsSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> getAgentAlertsSettingsArguments = new List<object>();
      getAgentAlertsSettingsArguments.Add(agentId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetAgentAlertsSettings()");
        AgentAlertSettings result = this.ExecuteInMemoryServiceCall<AgentAlertSettings>("Replay.Core.Contracts.Events.IEventsManagement", "GetAgentAlertsSettings", getAgentAlertsSettingsArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetAgentAlertsSettings()");
        // GET with no body; AgentAlertSettings is the result type.
        AgentAlertSettings result = this.ExecuteServiceCall<AgentAlertSettings>(getAgentAlertsSettingsTemplate.BindByName(this.Uri, getAgentAlertsSettingsParameters), "GET");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetAgentAlertsSettings, with the same encoded route. It returns the typed task
    /// directly.
    /// </summary>
    public Task<AgentAlertSettings> StartGetAgentAlertsSettings(string agentId) {
      UriTemplate getAgentAlertsSettingsTemplate = new UriTemplate("config/agents/{agentId}");
      NameValueCollection getAgentAlertsSettingsParameters = new NameValueCollection();
      getAgentAlertsSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> getAgentAlertsSettingsArguments = new List<object>();
      getAgentAlertsSettingsArguments.Add(agentId);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetAgentAlertsSettings()");
        Task<AgentAlertSettings> result = this.StartExecuteInMemoryServiceCall<AgentAlertSettings>("Replay.Core.Contracts.Events.IEventsManagement", "GetAgentAlertsSettings", getAgentAlertsSettingsArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetAgentAlertsSettings()");
        Task<AgentAlertSettings> result = this.StartExecuteServiceCall<AgentAlertSettings>(getAgentAlertsSettingsTemplate.BindByName(this.Uri, getAgentAlertsSettingsParameters), "GET");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Cached read of one agent's alert settings. It always goes over HTTP with the encoded agentId
    /// in the path and knownETag passed to the base, and it is timed under the
    /// GetAgentAlertsSettings label.
    /// </summary>
    public CachedResponse<AgentAlertSettings> CachedGetAgentAlertsSettings(string agentId, string knownETag) {
      UriTemplate getAgentAlertsSettingsTemplate = new UriTemplate("config/agents/{agentId}");
      NameValueCollection getAgentAlertsSettingsParameters = new NameValueCollection();
      getAgentAlertsSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> getAgentAlertsSettingsArguments = new List<object>();
      getAgentAlertsSettingsArguments.Add(agentId);
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetAgentAlertsSettings()");
      CachedResponse<AgentAlertSettings> result = this.ExecuteServiceCall<AgentAlertSettings>(getAgentAlertsSettingsTemplate.BindByName(this.Uri, getAgentAlertsSettingsParameters), "GET", knownETag);
      logger.EndMark(logTag);
      return result;
    }

    /// <summary>
    /// Start form of CachedGetAgentAlertsSettings. It returns the base task of CachedResponse and
    /// closes the mark in a continuation.
    /// </summary>
    public Task<CachedResponse<AgentAlertSettings>> StartCachedGetAgentAlertsSettings(string agentId, string knownETag) {
      UriTemplate getAgentAlertsSettingsTemplate = new UriTemplate("config/agents/{agentId}");
      NameValueCollection getAgentAlertsSettingsParameters = new NameValueCollection();
      getAgentAlertsSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> getAgentAlertsSettingsArguments = new List<object>();
      getAgentAlertsSettingsArguments.Add(agentId);
      WebPerformanceLogger logger = WebPerformanceLogger.Current;
      string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
      logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetAgentAlertsSettings()");
      Task<CachedResponse<AgentAlertSettings>> result = this.StartExecuteServiceCall<AgentAlertSettings>(getAgentAlertsSettingsTemplate.BindByName(this.Uri, getAgentAlertsSettingsParameters), "GET", knownETag);
      result.ContinueWith(t => logger.EndMark(logTag));
      return result;
    }

    /// <summary>
    /// Writes one agent's alert settings. Over HTTP the encoded agentId fills the path and
    /// alertSettings is the POST body. In memory both go as arguments, agentId first and
    /// alertSettings second, in this method's parameter order.
    /// </summary>
    public void SetAgentAlertsSettings(string agentId, AgentAlertSettings alertSettings) {
      UriTemplate setAgentAlertsSettingsTemplate = new UriTemplate("config/agents/{agentId}");
      NameValueCollection setAgentAlertsSettingsParameters = new NameValueCollection();
      setAgentAlertsSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> setAgentAlertsSettingsArguments = new List<object>();
      // The order of Add calls fixes the argument order the in-memory call receives, so swapping
      // them would pass the values in the wrong positions.
      setAgentAlertsSettingsArguments.Add(agentId);
      setAgentAlertsSettingsArguments.Add(alertSettings);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetAgentAlertsSettings()");
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "SetAgentAlertsSettings", setAgentAlertsSettingsArguments);
        logger.EndMark(logTag);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetAgentAlertsSettings()");
        // The agent id reaches the service only through the bound path; the body carries just the
        // settings object.
        this.ExecuteServiceCall<AgentAlertSettings>(setAgentAlertsSettingsTemplate.BindByName(this.Uri, setAgentAlertsSettingsParameters), alertSettings, "POST");
        logger.EndMark(logTag);
      }
    }

    /// <summary>
    /// Start form of SetAgentAlertsSettings, with the same path value, body and two-argument list.
    /// It returns a plain Task with EndMark attached as a continuation.
    /// </summary>
    public Task StartSetAgentAlertsSettings(string agentId, AgentAlertSettings alertSettings) {
      UriTemplate setAgentAlertsSettingsTemplate = new UriTemplate("config/agents/{agentId}");
      NameValueCollection setAgentAlertsSettingsParameters = new NameValueCollection();
      setAgentAlertsSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));
      List<object> setAgentAlertsSettingsArguments = new List<object>();
      setAgentAlertsSettingsArguments.Add(agentId);
      setAgentAlertsSettingsArguments.Add(alertSettings);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetAgentAlertsSettings()");
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "SetAgentAlertsSettings", setAgentAlertsSettingsArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.SetAgentAlertsSettings()");
        Task result = this.StartExecuteServiceCall<AgentAlertSettings>(setAgentAlertsSettingsTemplate.BindByName(this.Uri, setAgentAlertsSettingsParameters), alertSettings, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Sends the EmailSettings as the body of a POST to checkTemplate and returns the bool the
    /// service produces. In memory the settings object is the only argument, and the typed
    /// in-memory call yields the same bool.
    /// </summary>
    public bool IsEmailTemplateValid(EmailSettings emailSettings) {
      UriTemplate isEmailTemplateValidTemplate = new UriTemplate("checkTemplate");
      NameValueCollection isEmailTemplateValidParameters = new NameValueCollection();
      List<object> isEmailTemplateValidArguments = new List<object>();
      isEmailTemplateValidArguments.Add(emailSettings);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.IsEmailTemplateValid()");
        bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Events.IEventsManagement", "IsEmailTemplateValid", isEmailTemplateValidArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.IsEmailTemplateValid()");
        // With two type arguments, the first is the result type (bool) and the second is the body
        // type (EmailSettings). GetEvents and GetEventsCount follow the same pattern.
        bool result = this.ExecuteServiceCall<bool, EmailSettings>(isEmailTemplateValidTemplate.BindByName(this.Uri, isEmailTemplateValidParameters), emailSettings, "POST");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of IsEmailTemplateValid. The task's result is the bool answer, available once the
    /// POST or in-memory call completes.
    /// </summary>
    public Task<bool> StartIsEmailTemplateValid(EmailSettings emailSettings) {
      UriTemplate isEmailTemplateValidTemplate = new UriTemplate("checkTemplate");
      NameValueCollection isEmailTemplateValidParameters = new NameValueCollection();
      List<object> isEmailTemplateValidArguments = new List<object>();
      isEmailTemplateValidArguments.Add(emailSettings);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.IsEmailTemplateValid()");
        Task<bool> result = this.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Events.IEventsManagement", "IsEmailTemplateValid", isEmailTemplateValidArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.IsEmailTemplateValid()");
        Task<bool> result = this.StartExecuteServiceCall<bool, EmailSettings>(isEmailTemplateValidTemplate.BindByName(this.Uri, isEmailTemplateValidParameters), emailSettings, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Fetches events matching the search criteria. The criteria travel as the body of a POST to
    /// getEvents, so none of them are encoded into the URI as path values are. The result type
    /// matches GetCachedEventsByDate and GetEventsByPage.
    /// </summary>
    public EventSummariesCollection GetEvents(EventSearchParameters searchParameters) {
      UriTemplate getEventsTemplate = new UriTemplate("getEvents");
      NameValueCollection getEventsParameters = new NameValueCollection();
      List<object> getEventsArguments = new List<object>();
      getEventsArguments.Add(searchParameters);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEvents()");
        EventSummariesCollection result = this.ExecuteInMemoryServiceCall<EventSummariesCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetEvents", getEventsArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEvents()");
        // The result type comes first and the body type second, as in IsEmailTemplateValid.
        EventSummariesCollection result = this.ExecuteServiceCall<EventSummariesCollection, EventSearchParameters>(getEventsTemplate.BindByName(this.Uri, getEventsParameters), searchParameters, "POST");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetEvents, with the same route and body. It returns the typed task directly.
    /// </summary>
    public Task<EventSummariesCollection> StartGetEvents(EventSearchParameters searchParameters) {
      UriTemplate getEventsTemplate = new UriTemplate("getEvents");
      NameValueCollection getEventsParameters = new NameValueCollection();
      List<object> getEventsArguments = new List<object>();
      getEventsArguments.Add(searchParameters);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEvents()");
        Task<EventSummariesCollection> result = this.StartExecuteInMemoryServiceCall<EventSummariesCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetEvents", getEventsArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEvents()");
        Task<EventSummariesCollection> result = this.StartExecuteServiceCall<EventSummariesCollection, EventSearchParameters>(getEventsTemplate.BindByName(this.Uri, getEventsParameters), searchParameters, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Paged form of GetEvents: eventsPerPage and page are strings placed into the path after
    /// encoding, and searchParameters is the POST body. For example, "25" and "3" fill
    /// getEventsByPage/{eventsPerPage}/{page} under the events address. No numeric checks are made
    /// here, so the strings are sent as given.
    /// </summary>
    public EventSummariesCollection GetEventsByPage(string eventsPerPage, string page, EventSearchParameters searchParameters) {
      UriTemplate getEventsByPageTemplate = new UriTemplate("getEventsByPage/{eventsPerPage}/{page}");
      NameValueCollection getEventsByPageParameters = new NameValueCollection();
      // Both keys must match the template's placeholder names, since each value is bound to the
      // placeholder with the same name.
      getEventsByPageParameters.Add("eventsPerPage", ParameterEncoder.Encode(eventsPerPage));
      getEventsByPageParameters.Add("page", ParameterEncoder.Encode(page));
      List<object> getEventsByPageArguments = new List<object>();
      // In memory the list holds three raw values in parameter order: eventsPerPage, page, then
      // searchParameters.
      getEventsByPageArguments.Add(eventsPerPage);
      getEventsByPageArguments.Add(page);
      getEventsByPageArguments.Add(searchParameters);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsByPage()");
        EventSummariesCollection result = this.ExecuteInMemoryServiceCall<EventSummariesCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetEventsByPage", getEventsByPageArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsByPage()");
        EventSummariesCollection result = this.ExecuteServiceCall<EventSummariesCollection, EventSearchParameters>(getEventsByPageTemplate.BindByName(this.Uri, getEventsByPageParameters), searchParameters, "POST");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetEventsByPage, with the same encoded path values, body and three-argument
    /// list. It returns the typed task.
    /// </summary>
    public Task<EventSummariesCollection> StartGetEventsByPage(string eventsPerPage, string page, EventSearchParameters searchParameters) {
      UriTemplate getEventsByPageTemplate = new UriTemplate("getEventsByPage/{eventsPerPage}/{page}");
      NameValueCollection getEventsByPageParameters = new NameValueCollection();
      getEventsByPageParameters.Add("eventsPerPage", ParameterEncoder.Encode(eventsPerPage));
      getEventsByPageParameters.Add("page", ParameterEncoder.Encode(page));
      List<object> getEventsByPageArguments = new List<object>();
      getEventsByPageArguments.Add(eventsPerPage);
      getEventsByPageArguments.Add(page);
      getEventsByPageArguments.Add(searchParameters);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsByPage()");
        Task<EventSummariesCollection> result = this.StartExecuteInMemoryServiceCall<EventSummariesCollection>("Replay.Core.Contracts.Events.IEventsManagement", "GetEventsByPage", getEventsByPageArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsByPage()");
        Task<EventSummariesCollection> result = this.StartExecuteServiceCall<EventSummariesCollection, EventSearchParameters>(getEventsByPageTemplate.BindByName(this.Uri, getEventsByPageParameters), searchParameters, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Counts matching events by POSTing the same EventSearchParameters type that GetEvents and
    /// GetEventsByPage take to getEventsCount. The result is an int in both branches.
    /// </summary>
    public int GetEventsCount(EventSearchParameters searchParameters) {
      UriTemplate getEventsCountTemplate = new UriTemplate("getEventsCount");
      NameValueCollection getEventsCountParameters = new NameValueCollection();
      List<object> getEventsCountArguments = new List<object>();
      getEventsCountArguments.Add(searchParameters);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsCount()");
        int result = this.ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Events.IEventsManagement", "GetEventsCount", getEventsCountArguments);
        logger.EndMark(logTag);
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsCount()");
        // The int result is read from the response as the first type argument, and the criteria
        // are sent as the body.
        int result = this.ExecuteServiceCall<int, EventSearchParameters>(getEventsCountTemplate.BindByName(this.Uri, getEventsCountParameters), searchParameters, "POST");
        logger.EndMark(logTag);
        return result;
      }
    }

    /// <summary>
    /// Start form of GetEventsCount. The returned task yields the count once the call completes,
    /// and EndMark runs in a continuation afterwards.
    /// </summary>
    public Task<int> StartGetEventsCount(EventSearchParameters searchParameters) {
      UriTemplate getEventsCountTemplate = new UriTemplate("getEventsCount");
      NameValueCollection getEventsCountParameters = new NameValueCollection();
      List<object> getEventsCountArguments = new List<object>();
      getEventsCountArguments.Add(searchParameters);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsCount()");
        Task<int> result = this.StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Events.IEventsManagement", "GetEventsCount", getEventsCountArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GetEventsCount()");
        Task<int> result = this.StartExecuteServiceCall<int, EventSearchParameters>(getEventsCountTemplate.BindByName(this.Uri, getEventsCountParameters), searchParameters, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }

    /// <summary>
    /// Raises an event of the named type: eventTypeName is encoded into
    /// generateEvent/{eventTypeName}, and eventDetailsInfo is the POST body. In memory both go as
    /// arguments, name first then details. Nothing is returned.
    /// </summary>
    public void GenerateEvent(string eventTypeName, EventDetailsInfo eventDetailsInfo) {
      UriTemplate generateEventTemplate = new UriTemplate("generateEvent/{eventTypeName}");
      NameValueCollection generateEventParameters = new NameValueCollection();
      generateEventParameters.Add("eventTypeName", ParameterEncoder.Encode(eventTypeName));
      List<object> generateEventArguments = new List<object>();
      // The raw eventTypeName goes to the in-memory call, while the encoded copy above is used
      // only for the path.
      generateEventArguments.Add(eventTypeName);
      generateEventArguments.Add(eventDetailsInfo);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GenerateEvent()");
        this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "GenerateEvent", generateEventArguments);
        logger.EndMark(logTag);
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GenerateEvent()");
        // The type argument matches the body type, EventDetailsInfo, and any returned value is not
        // read.
        this.ExecuteServiceCall<EventDetailsInfo>(generateEventTemplate.BindByName(this.Uri, generateEventParameters), eventDetailsInfo, "POST");
        logger.EndMark(logTag);
      }
    }

    /// <summary>
    /// Start form of GenerateEvent, with the same path value, body and argument order. It returns a
    /// plain Task with EndMark attached as a continuation.
    /// </summary>
    public Task StartGenerateEvent(string eventTypeName, EventDetailsInfo eventDetailsInfo) {
      UriTemplate generateEventTemplate = new UriTemplate("generateEvent/{eventTypeName}");
      NameValueCollection generateEventParameters = new NameValueCollection();
      generateEventParameters.Add("eventTypeName", ParameterEncoder.Encode(eventTypeName));
      List<object> generateEventArguments = new List<object>();
      generateEventArguments.Add(eventTypeName);
      generateEventArguments.Add(eventDetailsInfo);
      if (this.DoInMemoryCalls) {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GenerateEvent()");
        Task result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Events.IEventsManagement", "GenerateEvent", generateEventArguments);
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      } else {
        WebPerformanceLogger logger = WebPerformanceLogger.Current;
        string logTag = (logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
        logger.StartMark(logTag, "WCF", "Replay.Core.Contracts.Events.IEventsManagement.GenerateEvent()");
        Task result = this.StartExecuteServiceCall<EventDetailsInfo>(generateEventTemplate.BindByName(this.Uri, generateEventParameters), eventDetailsInfo, "POST");
        result.ContinueWith(t => logger.EndMark(logTag));
        return result;
      }
    }
  }
}

/*
 * A client for the agents-management service that fetches replicated agents, their summaries and
 * recovery-points-only agents, either whole or one page at a time. Each operation comes as up to
 * four members: a blocking call, a Task-returning Start variant, a Cached variant taking a known
 * ETag, and a Start form of that. Plain and Start variants check DoInMemoryCalls and then either
 * invoke the contract method in-process by interface and method name with positional arguments, or
 * bind a relative UriTemplate against this.Uri and send an HTTP request through the base class.
 * Every path brackets the call with StartMark and EndMark on WebPerformanceLogger.Current.
 */
namespace Replay.Core.Client
{
using System;
using WCFClientBase;
using Replay.Profiling;
using Replay.Core.Contracts.Agents;
using System.ServiceModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Threading.Tasks;


public partial class AgentsManagementCoreClient : ClientBase, Replay.Core.Client.IAgentsManagementCoreClient
{

/// <summary>
/// Returns the whole replicated-agent collection, either from the in-process service or from the
/// "replicated" resource under this.Uri, timed under the contract's GetReplicatedAgents label.
/// </summary>
public Replay.Core.Contracts.Agents.AgentInfoCollection GetReplicatedAgents()
{
    // The template is relative, so the request URI is this.Uri with "replicated" appended when
    // bound; it takes no placeholders.
    var uriTemplate = new UriTemplate("replicated");

    var parameters = new NameValueCollection();

    // Stays empty because the contract method takes no arguments; it is only read by the in-memory
    // branch.
    var objects = new List<object>();

    // When DoInMemoryCalls is set, the template and parameters built above go unused and the call
    // is dispatched by interface and method name instead of over HTTP.
    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        // A fresh GUID is made only when the current logger is a
        // WebPerformanceLoggerImplementation; any other logger is passed String.Empty, so no GUID
        // is generated for it.
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        // The same label string is used by the in-memory and HTTP branches and by every variant of
        // this operation, so the mark alone does not show which path ran.
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgents()");
        var inMemoryResult = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgents", objects);
        wpl.EndMark(requestId);
        return inMemoryResult;
}
    // The logger and request id are fetched again here because the in-memory branch returns before
    // reaching this point.
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgents()");
    
    // With an empty parameter collection, BindByName only joins this.Uri and the template; the
    // response is read as an AgentInfoCollection.
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
    profLogger.EndMark(reqId);
    
    return result;
}

/// <summary>
/// Task-returning form of GetReplicatedAgents with the same two branches; the end mark moves into a
/// continuation because the call may still be running when this method returns.
/// </summary>
public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetReplicatedAgents()
{
    var uriTemplate = new UriTemplate("replicated");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgents()");
        var inMemoryTask = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgents", objects);
        // The continuation runs once the task finishes, whatever its outcome, but the caller gets
        // the original task, so awaiting it does not wait for EndMark.
        inMemoryTask.ContinueWith((t) => wpl.EndMark(requestId));
        return inMemoryTask;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgents()");
    
    var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
    // As in the in-memory branch, the returned task is the service task itself, so its result or
    // exception reaches the caller unchanged.
    task.ContinueWith((t) => profLogger.EndMark(reqId));
    return task;
}

/// <summary>
/// Conditional form of GetReplicatedAgents: the caller's knownETag goes to the base call, which
/// returns a CachedResponse around the collection. This form never checks DoInMemoryCalls, so it
/// always goes over HTTP.
/// </summary>
public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection> CachedGetReplicatedAgents(string knownETag)
{
    var uriTemplate = new UriTemplate("replicated");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgents()");
    
    // The only difference from the uncached request is the extra knownETag argument to the base
    // overload.
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
    profLogger.EndMark(reqId);
    
    return result;
}

/// <summary>
/// Task form of CachedGetReplicatedAgents; like it, it skips the in-memory branch and ends its mark
/// in a continuation on the returned task.
/// </summary>
public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection>> StartCachedGetReplicatedAgents(string knownETag)
{
    var uriTemplate = new UriTemplate("replicated");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgents()");
    
    var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
    task.ContinueWith((t) => profLogger.EndMark(reqId));
    return task;
}

/// <summary>
/// Fetches one page of replicated agents; both arguments are strings and are passed to the service
/// as given, with no range or format check here.
/// </summary>
public Replay.Core.Contracts.Agents.AgentInfoCollection GetReplicatedAgentsByPage(string agentsPerPage, string pageNumber)
{
    // BindByName replaces each placeholder with the value stored under the same name; with stored
    // values "25" and "2" the relative part becomes
    // "replicated/paged?agentsPerPage=25&pageNumber=2".
    var uriTemplate = new UriTemplate("replicated/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}");

    var parameters = new NameValueCollection();
    // The values bound into the URI are those returned by ParameterEncoder.Encode, while the
    // in-memory list below receives the raw strings.
    parameters.Add("agentsPerPage", ParameterEncoder.Encode(agentsPerPage));
    parameters.Add("pageNumber", ParameterEncoder.Encode(pageNumber));

    // Arguments are added in the same order as the method's parameters, page size first and page
    // number second, for the positional in-memory call.
    var objects = new List<object>();
    objects.Add(agentsPerPage);
    objects.Add(pageNumber);

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        // Both the in-memory and HTTP branches of this method and its Start form use the ByPage
        // label, separate from the unpaged operation's label.
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsByPage()");
        var inMemoryResult = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgentsByPage", objects);
        wpl.EndMark(requestId);
        return inMemoryResult;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsByPage()");
    
    // Unlike the unpaged reads, this request is sent with the PUT verb; the URI still carries both
    // values in its query string.
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
    profLogger.EndMark(reqId);
    
    return result;
}

/// <summary>
/// Task form of GetReplicatedAgentsByPage: it builds the same encoded parameters and raw argument
/// list, and its mark ends in a continuation on the returned task.
/// </summary>
public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetReplicatedAgentsByPage(string agentsPerPage, string pageNumber)
{
    var uriTemplate = new UriTemplate("replicated/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}");

    var parameters = new NameValueCollection();
    parameters.Add("agentsPerPage", ParameterEncoder.Encode(agentsPerPage));
    parameters.Add("pageNumber", ParameterEncoder.Encode(pageNumber));

    var objects = new List<object>();
    objects.Add(agentsPerPage);
    objects.Add(pageNumber);

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsByPage()");
        var inMemoryTask = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgentsByPage", objects);
        inMemoryTask.ContinueWith((t) => wpl.EndMark(requestId));
        return inMemoryTask;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsByPage()");
    
    // Same bound URI and PUT verb as the blocking form.
    var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
    task.ContinueWith((t) => profLogger.EndMark(reqId));
    return task;
}

/// <summary>
/// Returns AgentInfoSummaryCollection from the "replicatedSummaries" resource rather than full
/// AgentInfoCollection objects, following the same in-memory or HTTP split as GetReplicatedAgents.
/// </summary>
public Replay.Core.Contracts.Agents.AgentInfoSummaryCollection GetReplicatedAgentsSummaries()
{
    var uriTemplate = new UriTemplate("replicatedSummaries");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsSummaries()");
        // The method name given to the in-memory call must name a contract method with a matching
        // return type, because the result is requested as AgentInfoSummaryCollection.
        var inMemoryResult = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgentsSummaries", objects);
        wpl.EndMark(requestId);
        return inMemoryResult;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsSummaries()");
    
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
    profLogger.EndMark(reqId);
    
    return result;
}

/// <summary>
/// Task form of GetReplicatedAgentsSummaries; the end mark is attached as a continuation and is not
/// part of the returned task.
/// </summary>
public Task<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> StartGetReplicatedAgentsSummaries()
{
    var uriTemplate = new UriTemplate("replicatedSummaries");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsSummaries()");
        var inMemoryTask = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgentsSummaries", objects);
        inMemoryTask.ContinueWith((t) => wpl.EndMark(requestId));
        return inMemoryTask;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsSummaries()");
    
    var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
    task.ContinueWith((t) => profLogger.EndMark(reqId));
    return task;
}

/// <summary>
/// Conditional summaries request: it always uses HTTP, sends knownETag through the base overload
/// and returns its CachedResponse.
/// </summary>
public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> CachedGetReplicatedAgentsSummaries(string knownETag)
{
    var uriTemplate = new UriTemplate("replicatedSummaries");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsSummaries()");
    
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
    profLogger.EndMark(reqId);
    
    return result;
}

/// <summary>
/// Task form of CachedGetReplicatedAgentsSummaries, timed like the other Start variants.
/// </summary>
public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>> StartCachedGetReplicatedAgentsSummaries(string knownETag)
{
    var uriTemplate = new UriTemplate("replicatedSummaries");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsSummaries()");
    
    var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
    task.ContinueWith((t) => profLogger.EndMark(reqId));
    return task;
}

/// <summary>
/// Returns the recovery-points-only agent collection from the "recoveryPointsOnly" resource, or
/// from the in-process contract method of the same name when DoInMemoryCalls is set.
/// </summary>
public Replay.Core.Contracts.Agents.AgentInfoCollection GetRecoveryPointsOnlyAgents()
{
    var uriTemplate = new UriTemplate("recoveryPointsOnly");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgents()");
        var inMemoryResult = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetRecoveryPointsOnlyAgents", objects);
        wpl.EndMark(requestId);
        return inMemoryResult;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgents()");
    
    // A plain GET against this.Uri plus "recoveryPointsOnly", since no parameters are bound.
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
    profLogger.EndMark(reqId);
    
    return result;
}

/// <summary>
/// Task form of GetRecoveryPointsOnlyAgents; both branches return the service task and end the mark
/// in a continuation.
/// </summary>
public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetRecoveryPointsOnlyAgents()
{
    var uriTemplate = new UriTemplate("recoveryPointsOnly");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgents()");
        var inMemoryTask = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetRecoveryPointsOnlyAgents", objects);
        inMemoryTask.ContinueWith((t) => wpl.EndMark(requestId));
        return inMemoryTask;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgents()");
    
    var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
    task.ContinueWith((t) => profLogger.EndMark(reqId));
    return task;
}

/// <summary>
/// Conditional form for recovery-points-only agents; like the other Cached members, it never takes
/// the in-memory branch.
/// </summary>
public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection> CachedGetRecoveryPointsOnlyAgents(string knownETag)
{
    var uriTemplate = new UriTemplate("recoveryPointsOnly");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgents()");
    
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
    profLogger.EndMark(reqId);
    
    return result;
}

/// <summary>
/// Task form of CachedGetRecoveryPointsOnlyAgents; the ETag goes to StartExecuteServiceCall and
/// timing ends when its task completes.
/// </summary>
public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection>> StartCachedGetRecoveryPointsOnlyAgents(string knownETag)
{
    var uriTemplate = new UriTemplate("recoveryPointsOnly");

    var parameters = new NameValueCollection();

    var objects = new List<object>();

    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgents()");
    
    var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
    task.ContinueWith((t) => profLogger.EndMark(reqId));
    return task;
}

/// <summary>
/// Paged recovery-points-only lookup, built the same way as GetReplicatedAgentsByPage: encoded
/// values fill the URI, and raw values go to the in-memory call in parameter order.
/// </summary>
public Replay.Core.Contracts.Agents.AgentInfoCollection GetRecoveryPointsOnlyAgentsByPage(string agentsPerPage, string pageNumber)
{
    // Encoded values "10" and "1" would give the relative query
    // "recoveryPointsOnly/paged?agentsPerPage=10&pageNumber=1".
    var uriTemplate = new UriTemplate("recoveryPointsOnly/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}");

    var parameters = new NameValueCollection();
    parameters.Add("agentsPerPage", ParameterEncoder.Encode(agentsPerPage));
    parameters.Add("pageNumber", ParameterEncoder.Encode(pageNumber));

    var objects = new List<object>();
    objects.Add(agentsPerPage);
    objects.Add(pageNumber);

    if (DoInMemoryCalls) {
        
        var wpl = WebPerformanceLogger.Current;
        var requestId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        wpl.StartMark(requestId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsByPage()");
        var inMemoryResult = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetRecoveryPointsOnlyAgentsByPage", objects);
        wpl.EndMark(requestId);
        return inMemoryResult;
}
    var profLogger = WebPerformanceLogger.Current;
    var reqId = profLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
    profLogger.StartMark(reqId, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsByPage()");
    
    // Uses PUT like the replicated paging request; EndMark runs only after ExecuteServiceCall
    // returns.
    var result = base.ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "PUT");
    profLogger.EndMark(reqId);
    
    return result;
}
}
}

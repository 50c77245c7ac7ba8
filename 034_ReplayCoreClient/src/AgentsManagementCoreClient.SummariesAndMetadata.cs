/*
 * Client-side wrappers for agent-management service operations that return recovery-point-only
 * agent pages, agent summaries, agent metadata and the volumes an agent can protect. Each method
 * builds a relative UriTemplate with URI-encoded values, plus a plain list of the raw arguments.
 * When DoInMemoryCalls is true, the raw list is dispatched by interface and method name to the
 * in-process path. Otherwise the template is bound against Uri and sent as an HTTP call with a
 * fixed verb. Every call is wrapped in a StartMark/EndMark pair on the current
 * WebPerformanceLogger, while the Cached variants pass an ETag and have no in-memory branch at
 * all.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

using WCFClientBase;

using Replay.Core.Contracts.Agents;

using Replay.Common.Contracts.Metadata;

using Replay.Common.Contracts.Metadata.Storage;

using Replay.Profiling;
using Replay.Common.Contracts;

namespace Replay.Core.Client
{
	public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
	{
    /// <summary>
    /// Asynchronously fetches one page of recovery-point-only agents. Both arguments are strings
    /// and are placed in the query string rather than a body. For example, agentsPerPage "20" and
    /// pageNumber "3" bind to recoveryPointsOnly/paged?agentsPerPage=20&amp;pageNumber=3 relative
    /// to Uri.
    /// </summary>
    public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetRecoveryPointsOnlyAgentsByPage(
      string agentsPerPage, 
      string pageNumber)
    {
      // The names in braces must match the keys of valueParams below, because BindByName fills
      // each variable by its name.
      var template = new UriTemplate("recoveryPointsOnly/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}");
      // Values are run through ParameterEncoder before binding so they can be placed in the URI;
      // the in-memory path below gets the unencoded strings instead.
      var valueParams = new NameValueCollection
      {
        {"agentsPerPage", WCFClientBase.ParameterEncoder.Encode(agentsPerPage)},
        {"pageNumber", WCFClientBase.ParameterEncoder.Encode(pageNumber)},
      };
      // Raw arguments for the in-memory path, added in the same order as this method's own
      // parameters.
      List<object> parameters = new List<object>();
      parameters.Add(agentsPerPage);
      parameters.Add(pageNumber);
      // This branch returns, so the block after it runs only when this check fails and the call
      // goes over HTTP.
      if (DoInMemoryCalls == true)
      {
        // The logger is read once and kept in a local so the continuation below ends the mark on
        // the same instance that started it.
        var recorder = WebPerformanceLogger.Current;
        // A fresh GUID is made only for the WebPerformanceLoggerImplementation type, so only that
        // logger can tell concurrent marks apart; any other logger gets an empty id.
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        // The label is the contract's full interface name plus the operation name, e.g.
        // Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsByPage();
        // nameof keeps it in step with renames.
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsByPage)}()");
        var operation = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsByPage), parameters);
        // ContinueWith with default options runs whether the task succeeds, faults or is
        // cancelled, so the mark is closed in every case.
        operation.ContinueWith(t => recorder.EndMark(commandId));
        // The original task is returned, not the continuation, so callers get the typed result and
        // do not wait for EndMark.
        return operation;
      }

      {
        // HTTP path; its mark uses the same label as the in-memory path, so both modes are logged
        // under one name.
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsByPage)}()");
        // BindByName joins Uri with the encoded values; this operation is sent as PUT with no
        // request body, only the query string.
        var operation = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(template.BindByName(Uri, valueParams), "PUT");
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }
    }

    /// <summary>
    /// Synchronous fetch of summaries for recovery-point-only agents; the mark is ended right after
    /// the call returns a result.
    /// </summary>
    public Replay.Core.Contracts.Agents.AgentInfoSummaryCollection GetRecoveryPointsOnlyAgentsSummaries()
    {
      // The template has no variables, so valueParams stays empty and the request URI is just this
      // segment appended to Uri.
      var template = new UriTemplate("recoveryPointsOnlySummaries");
      var valueParams = new NameValueCollection
      {
      };
      // The operation takes no arguments, so the in-memory call receives an empty list.
      List<object> parameters = new List<object>();
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries)}()");
        var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries), parameters);
        // Ended here, after the call has finished, so the logged span covers the whole blocking
        // call.
        recorder.EndMark(commandId);
        return result;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries)}()");
        // Plain GET with no ETag; the full collection is returned rather than a CachedResponse.
        var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET");
        recorder.EndMark(commandId);
        return result;
      }
    }

    /// <summary>
    /// Task-returning form of GetRecoveryPointsOnlyAgentsSummaries with the same routing; the mark
    /// is ended in a continuation instead of inline.
    /// </summary>
    public Task<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> StartGetRecoveryPointsOnlyAgentsSummaries()
    {
      var template = new UriTemplate("recoveryPointsOnlySummaries");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries)}()");
        var operation = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries), parameters);
        // The continuation closes the mark when the in-memory task completes, on whatever thread
        // the task scheduler picks.
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries)}()");
        // Same GET as the synchronous form; the task is handed back before the response arrives.
        var operation = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET");
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }
    }

    /// <summary>
    /// Conditional GET of the recovery-point-only summaries that returns a CachedResponse wrapper
    /// instead of the bare collection. There is no DoInMemoryCalls check, so this always goes
    /// through the HTTP path.
    /// </summary>
    public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> CachedGetRecoveryPointsOnlyAgentsSummaries(string knownETag)
    {
      var template = new UriTemplate("recoveryPointsOnlySummaries");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        // The label names the uncached operation, so cached and uncached calls are logged under
        // one name.
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries)}()");
        // The third argument passes knownETag to the HTTP helper, which yields a CachedResponse
        // rather than the plain collection.
        var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET", knownETag);
        recorder.EndMark(commandId);
        return result;
      }
    }

    /// <summary>
    /// Task-returning form of CachedGetRecoveryPointsOnlyAgentsSummaries; also HTTP-only and also
    /// given knownETag.
    /// </summary>
    public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>> StartCachedGetRecoveryPointsOnlyAgentsSummaries(string knownETag)
    {
      var template = new UriTemplate("recoveryPointsOnlySummaries");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetRecoveryPointsOnlyAgentsSummaries)}()");
        var operation = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET", knownETag);
        // The mark closes when the cached request task completes, whatever its outcome.
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }
    }

    /// <summary>
    /// Synchronous fetch of summaries for agents from the infosummaries segment; it takes no
    /// arguments and follows the same in-memory or GET routing as
    /// GetRecoveryPointsOnlyAgentsSummaries.
    /// </summary>
    public Replay.Core.Contracts.Agents.AgentInfoSummaryCollection GetAgentInfoSummaries()
    {
      var template = new UriTemplate("infosummaries");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentInfoSummaries)}()");
        // Dispatched by the interface's full name and the operation name, with an empty argument
        // list.
        var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetAgentInfoSummaries), parameters);
        recorder.EndMark(commandId);
        return result;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentInfoSummaries)}()");
        // GET with no body and no ETag on the bare infosummaries URI.
        var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET");
        recorder.EndMark(commandId);
        return result;
      }
    }

    /// <summary>
    /// Task-returning form of GetAgentInfoSummaries; the returned task is the call itself and the
    /// logging continuation is separate.
    /// </summary>
    public Task<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> StartGetAgentInfoSummaries()
    {
      var template = new UriTemplate("infosummaries");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentInfoSummaries)}()");
        var operation = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetAgentInfoSummaries), parameters);
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentInfoSummaries)}()");
        // The mark is ended only when the HTTP task completes, not when this method returns.
        var operation = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET");
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }
    }

    /// <summary>
    /// Conditional GET of infosummaries with knownETag, returned as a CachedResponse; no in-memory
    /// branch exists here.
    /// </summary>
    public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection> CachedGetAgentInfoSummaries(string knownETag)
    {
      var template = new UriTemplate("infosummaries");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentInfoSummaries)}()");
        // The ETag is handed to the helper that builds the CachedResponse.
        var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET", knownETag);
        recorder.EndMark(commandId);
        return result;
      }
    }

    /// <summary>
    /// Task-returning cached form for infosummaries; HTTP-only, like CachedGetAgentInfoSummaries.
    /// </summary>
    public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>> StartCachedGetAgentInfoSummaries(string knownETag)
    {
      var template = new UriTemplate("infosummaries");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentInfoSummaries)}()");
        // knownETag goes into the asynchronous conditional GET.
        var operation = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoSummaryCollection>(template.BindByName(Uri, valueParams), "GET", knownETag);
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }
    }

    /// <summary>
    /// Fetches metadata for the agent the descriptor identifies. Unlike the summary methods, the
    /// argument is not put into the URI: in memory it is the single element of the argument list,
    /// and over HTTP it is sent as the request body of a PUT.
    /// </summary>
    public Replay.Common.Contracts.Metadata.AgentMetadata GetAgentMetadata(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
    {
      // The template has no variables, so all identifying data travels in the body rather than the
      // path or query.
      var template = new UriTemplate("query/metadata");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      // The descriptor object itself is passed to the in-memory call, not a serialized form.
      parameters.Add(agentDescriptor);
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentMetadata)}()");
        var result = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetAgentMetadata), parameters);
        recorder.EndMark(commandId);
        return result;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentMetadata)}()");
        // The two type arguments are the response type and the body type; agentDescriptor is the
        // body and PUT is the verb.
        var result = ExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata, Replay.Core.Contracts.Agents.AgentDescriptor>(template.BindByName(Uri, valueParams), agentDescriptor, "PUT");
        recorder.EndMark(commandId);
        return result;
      }
    }

    /// <summary>
    /// Task-returning form of GetAgentMetadata, with the same routing: the descriptor goes in the
    /// in-memory list or in the PUT body.
    /// </summary>
    public Task<Replay.Common.Contracts.Metadata.AgentMetadata> StartGetAgentMetadata(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
    {
      var template = new UriTemplate("query/metadata");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      parameters.Add(agentDescriptor);
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentMetadata)}()");
        var operation = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetAgentMetadata), parameters);
        // The mark closes when the task ends, so its span includes serialization of the descriptor
        // and of the response.
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentMetadata)}()");
        // Asynchronous PUT that carries agentDescriptor as the body and returns AgentMetadata.
        var operation = StartExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata, Replay.Core.Contracts.Agents.AgentDescriptor>(template.BindByName(Uri, valueParams), agentDescriptor, "PUT");
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }
    }

    /// <summary>
    /// Same shape as GetAgentMetadata but against query/summarymetadata, returning
    /// AgentSummaryMetadata.
    /// </summary>
    public Replay.Common.Contracts.Metadata.AgentSummaryMetadata GetAgentSummaryMetadata(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
    {
      var template = new UriTemplate("query/summarymetadata");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      // Single argument, so the in-memory list has exactly one element.
      parameters.Add(agentDescriptor);
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentSummaryMetadata)}()");
        var result = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetAgentSummaryMetadata), parameters);
        recorder.EndMark(commandId);
        return result;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentSummaryMetadata)}()");
        // The body type is AgentDescriptor and the response type is AgentSummaryMetadata; PUT is
        // used so a body can be sent.
        var result = ExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata, Replay.Core.Contracts.Agents.AgentDescriptor>(template.BindByName(Uri, valueParams), agentDescriptor, "PUT");
        recorder.EndMark(commandId);
        return result;
      }
    }

    /// <summary>
    /// Task-returning form of GetAgentSummaryMetadata; the descriptor is routed the same way.
    /// </summary>
    public Task<Replay.Common.Contracts.Metadata.AgentSummaryMetadata> StartGetAgentSummaryMetadata(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
    {
      var template = new UriTemplate("query/summarymetadata");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      parameters.Add(agentDescriptor);
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentSummaryMetadata)}()");
        var operation = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetAgentSummaryMetadata), parameters);
        // Continuation that closes the mark on completion while the typed task goes back to the
        // caller.
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentSummaryMetadata)}()");
        var operation = StartExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata, Replay.Core.Contracts.Agents.AgentDescriptor>(template.BindByName(Uri, valueParams), agentDescriptor, "PUT");
        operation.ContinueWith(t => recorder.EndMark(commandId));
        return operation;
      }
    }

    /// <summary>
    /// Lists the volumes an agent can protect, from query/availablevolumes, with the descriptor in
    /// the PUT body or in the in-memory argument list.
    /// </summary>
    public Replay.Common.Contracts.Metadata.Storage.VolumesCollection GetAgentVolumesAvailableForProtection(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
    {
      var template = new UriTemplate("query/availablevolumes");
      var valueParams = new NameValueCollection
      {
      };
      List<object> parameters = new List<object>();
      parameters.Add(agentDescriptor);
      if (DoInMemoryCalls == true)
      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentVolumesAvailableForProtection)}()");
        // In-memory dispatch with the descriptor as the only argument, returning a
        // VolumesCollection.
        var result = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.Storage.VolumesCollection>($"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}", nameof(IAgentsManagement.GetAgentVolumesAvailableForProtection), parameters);
        recorder.EndMark(commandId);
        return result;
      }

      {
        var recorder = WebPerformanceLogger.Current;
        string commandId = recorder is WebPerformanceLoggerImplementation
          ? Guid.NewGuid().ToString()
          : string.Empty;
        recorder.StartMark(commandId, "WCF", $"Replay.Core.Contracts.Agents.{nameof(IAgentsManagement)}.{nameof(IAgentsManagement.GetAgentVolumesAvailableForProtection)}()");
        // The HTTP call mirrors the metadata queries: same base Uri, descriptor as body, PUT verb,
        // and a typed VolumesCollection result.
        var result = ExecuteServiceCall<Replay.Common.Contracts.Metadata.Storage.VolumesCollection, Replay.Core.Contracts.Agents.AgentDescriptor>(template.BindByName(Uri, valueParams), agentDescriptor, "PUT");
        // Ended after the blocking call returns, before the result is handed back.
        recorder.EndMark(commandId);
        return result;
      }
    }
	}
}

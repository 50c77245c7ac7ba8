/*
 * Client-side wrappers for the pairing, storage-usage and agent-listing operations of the
 * replication communication contract. Each operation comes as a blocking call and a Task-returning
 * Start variant, and each read also has ETag-aware Cached variants. Every wrapper binds a relative
 * URI template under the client's base Uri. It then picks a transport from DoInMemoryCalls, which
 * the constructor in the other part of this partial class sets: either a dispatch by contract
 * interface name and method name with a positional argument list, or an HTTP request with a verb
 * and an optional body. Each call is bracketed by StartMark and EndMark under one tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Profiling;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Replication.Pairing;
using WCFClientBase;

namespace Replay.Core.Client
{
    public partial class ReplicationCommunicationCoreClient
    {
        /// <summary>
        /// Task-returning form of AddAgentsByDemand. It POSTs the demand to slave/agents/demand, or
        /// dispatches it in memory as the only positional argument. The template has no
        /// placeholders, so binding the empty variable collection only appends the fixed path to
        /// the base Uri.
        /// </summary>
        public Task StartAddAgentsByDemand(AddAgentsDemand addAgentsDemand)
        {
            var uriTemplate = new UriTemplate("slave/agents/demand");
            var pathVars = new NameValueCollection();
            // The argument list is read only by the in-memory branch, which passes the values by
            // position. Their order therefore has to follow the parameter order of the contract
            // method named below.
            var callParams = new List<object>();
            callParams.Add(addAgentsDemand);

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 // A fresh GUID string is made only when the current logger is the concrete
                 // WebPerformanceLoggerImplementation. Any other logger gets an empty tag, so
                 // every call made through it shares the same tag value.
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 // The label names the contract method, not this wrapper, so the blocking and
                 // Start variants of one operation are logged under the same label.
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByDemand()");
                 // The interface and method names are string literals resolved at run time.
                 // Renaming the contract method without updating these literals still compiles and
                 // only affects the in-memory path.
                 var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "AddAgentsByDemand", callParams);
                 // ContinueWith with no options runs once the task has finished in any state,
                 // including faulted or cancelled, so EndMark runs in each case. The original task
                 // is returned, not the continuation, so a caller awaiting it may resume before
                 // EndMark has run.
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.AddAgentsByDemand()");
                 // Over HTTP the demand object is sent as the request body. The single generic
                 // argument is the body type, and no response body is read.
                 var task = StartExecuteServiceCall<AddAgentsDemand>(uriTemplate.BindByName(base.Uri, pathVars), addAgentsDemand, "POST");
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
        }

        /// <summary>
        /// Sends DELETE to slave/pairing with deleteRecoveryPoints in the query string. The flag is
        /// typed as a string, so its text form is whatever the caller passes in.
        /// </summary>
        public void DeletePairing(System.String deleteRecoveryPoints)
        {
            var uriTemplate = new UriTemplate("slave/pairing?deleteRecoveryPoints={deleteRecoveryPoints}");
            var pathVars = new NameValueCollection();
            // The HTTP path binds the output of ParameterEncoder.Encode into the query, while
            // callParams below receives the original, unencoded string for the in-memory dispatch.
            pathVars.Add("deleteRecoveryPoints", ParameterEncoder.Encode(deleteRecoveryPoints));
            var callParams = new List<object>();
            callParams.Add(deleteRecoveryPoints);

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DeletePairing()");
                 ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "DeletePairing", callParams);
                 // No try/finally surrounds the call, so if it throws, the exception propagates to
                 // the caller before this EndMark runs.
                 performanceLogger.EndMark(tag);
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DeletePairing()");
                 ExecuteServiceCall(uriTemplate.BindByName(base.Uri, pathVars), "DELETE");
                 performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of DeletePairing, with the same encoded query parameter and DELETE
        /// verb. The end mark is attached as a continuation instead of being written after a
        /// blocking call.
        /// </summary>
        public Task StartDeletePairing(System.String deleteRecoveryPoints)
        {
            var uriTemplate = new UriTemplate("slave/pairing?deleteRecoveryPoints={deleteRecoveryPoints}");
            var pathVars = new NameValueCollection();
            pathVars.Add("deleteRecoveryPoints", ParameterEncoder.Encode(deleteRecoveryPoints));
            var callParams = new List<object>();
            callParams.Add(deleteRecoveryPoints);

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DeletePairing()");
                 var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "DeletePairing", callParams);
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DeletePairing()");
                 var task = StartExecuteServiceCall(uriTemplate.BindByName(base.Uri, pathVars), "DELETE");
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
        }

        /// <summary>
        /// Sends the master's pairing status to slave/pairing/sync and returns the
        /// ReplicationPairingStatus the remote side answers with. Over HTTP it POSTs pairingInfo as
        /// the body; in memory pairingInfo is the only dispatched argument.
        /// </summary>
        public ReplicationPairingStatus SyncPairingStatus(MasterCorePairingStatus pairingInfo)
        {
            var uriTemplate = new UriTemplate("slave/pairing/sync");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();
            callParams.Add(pairingInfo);

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncPairingStatus()");
                 var result = ExecuteInMemoryServiceCall<ReplicationPairingStatus>("Replay.Core.Contracts.Replication.IReplicationCommunication", "SyncPairingStatus", callParams);
                 performanceLogger.EndMark(tag);
                 return result;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncPairingStatus()");
                 // The first generic argument is the type the response is read as, and the second
                 // is the type of the body being sent. Swapping them changes both what is
                 // serialized and what is deserialized.
                 var result = ExecuteServiceCall<ReplicationPairingStatus, MasterCorePairingStatus>(uriTemplate.BindByName(base.Uri, pathVars), pairingInfo, "POST");
                 performanceLogger.EndMark(tag);
                 return result;
            }
        }

        /// <summary>
        /// Task-returning form of SyncPairingStatus. The Task&lt;ReplicationPairingStatus&gt; from
        /// the service-call helper is handed back unchanged.
        /// </summary>
        public Task<ReplicationPairingStatus> StartSyncPairingStatus(MasterCorePairingStatus pairingInfo)
        {
            var uriTemplate = new UriTemplate("slave/pairing/sync");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();
            callParams.Add(pairingInfo);

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncPairingStatus()");
                 var task = StartExecuteInMemoryServiceCall<ReplicationPairingStatus>("Replay.Core.Contracts.Replication.IReplicationCommunication", "SyncPairingStatus", callParams);
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.SyncPairingStatus()");
                 var task = StartExecuteServiceCall<ReplicationPairingStatus, MasterCorePairingStatus>(uriTemplate.BindByName(base.Uri, pathVars), pairingInfo, "POST");
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
        }

        /// <summary>
        /// Pushes a StorageUsageSummary to slave/storage. This pair of methods is the only one in
        /// this part of the class that sends PUT rather than POST, GET or DELETE.
        /// </summary>
        public void UpdateMasterStorageUsage(StorageUsageSummary storageUsageSummary)
        {
            var uriTemplate = new UriTemplate("slave/storage");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();
            callParams.Add(storageUsageSummary);

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateMasterStorageUsage()");
                 ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "UpdateMasterStorageUsage", callParams);
                 performanceLogger.EndMark(tag);
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateMasterStorageUsage()");
                 ExecuteServiceCall<StorageUsageSummary>(uriTemplate.BindByName(base.Uri, pathVars), storageUsageSummary, "PUT");
                 performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of UpdateMasterStorageUsage, using the same PUT verb and the summary
        /// as the body.
        /// </summary>
        public Task StartUpdateMasterStorageUsage(StorageUsageSummary storageUsageSummary)
        {
            var uriTemplate = new UriTemplate("slave/storage");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();
            callParams.Add(storageUsageSummary);

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateMasterStorageUsage()");
                 var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "UpdateMasterStorageUsage", callParams);
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.UpdateMasterStorageUsage()");
                 var task = StartExecuteServiceCall<StorageUsageSummary>(uriTemplate.BindByName(base.Uri, pathVars), storageUsageSummary, "PUT");
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
        }

        /// <summary>
        /// GETs slave/agents and reads the body as a ReplicatedAgentInfoCollection. GetAgents uses
        /// the very same URL and verb. Over HTTP the two differ only in the type the response is
        /// deserialized into, while in memory they dispatch to different contract methods by name.
        /// </summary>
        public ReplicatedAgentInfoCollection GetReplicatedAgents()
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            // There are no arguments, so this list stays empty and the in-memory dispatch is made
            // with zero parameters.
            var callParams = new List<object>();

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgents()");
                 var result = ExecuteInMemoryServiceCall<ReplicatedAgentInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetReplicatedAgents", callParams);
                 performanceLogger.EndMark(tag);
                 return result;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgents()");
                 var result = ExecuteServiceCall<ReplicatedAgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET");
                 performanceLogger.EndMark(tag);
                 return result;
            }
        }

        /// <summary>
        /// Task-returning form of GetReplicatedAgents, with the same URL, the same GET verb and the
        /// same type the response is read as.
        /// </summary>
        public Task<ReplicatedAgentInfoCollection> StartGetReplicatedAgents()
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgents()");
                 var task = StartExecuteInMemoryServiceCall<ReplicatedAgentInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetReplicatedAgents", callParams);
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgents()");
                 var task = StartExecuteServiceCall<ReplicatedAgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET");
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
        }

        /// <summary>
        /// ETag-aware read of slave/agents. knownETag goes to the three-argument ExecuteServiceCall
        /// overload, which returns a CachedResponse wrapper instead of the bare collection. There
        /// is no DoInMemoryCalls branch, so this method sends an HTTP request even when the client
        /// was built for in-memory calls.
        /// </summary>
        public CachedResponse<ReplicatedAgentInfoCollection> CachedGetReplicatedAgents(string knownETag)
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            // The mark uses the same GetReplicatedAgents label as the uncached call, so the
            // profile does not tell cached reads apart from uncached ones.
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgents()");
            var result = ExecuteServiceCall<ReplicatedAgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetReplicatedAgents. Like it, this method is HTTP-only and passes
        /// knownETag through to the helper.
        /// </summary>
        public Task<CachedResponse<ReplicatedAgentInfoCollection>> StartCachedGetReplicatedAgents(string knownETag)
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgents()");
            var task = StartExecuteServiceCall<ReplicatedAgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Reads slave/agents as the AgentInfoCollection from the Agents contracts namespace, not
        /// the replication-specific collection that GetReplicatedAgents reads from the same URL.
        /// </summary>
        public Replay.Core.Contracts.Agents.AgentInfoCollection GetAgents()
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgents()");
                 var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgents", callParams);
                 performanceLogger.EndMark(tag);
                 return result;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgents()");
                 var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET");
                 performanceLogger.EndMark(tag);
                 return result;
            }
        }

        /// <summary>
        /// Task-returning form of GetAgents. It dispatches the GetAgents contract method in memory,
        /// or GETs slave/agents over HTTP.
        /// </summary>
        public Task<Replay.Core.Contracts.Agents.AgentInfoCollection> StartGetAgents()
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();

            if (DoInMemoryCalls)
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgents()");
                 var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgents", callParams);
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
            else
            {
                 var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                 var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                 performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgents()");
                 var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET");
                 task.ContinueWith(t => performanceLogger.EndMark(tag));
                 return task;
            }
        }

        /// <summary>
        /// Mirrors CachedGetReplicatedAgents for the AgentInfoCollection type: same URL, same ETag
        /// handling, same HTTP-only path, but profiled under the GetAgents label.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection> CachedGetAgents(string knownETag)
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgents()");
            var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetAgents. The ETag is passed through, and the end mark is written by
        /// a continuation when the request finishes.
        /// </summary>
        public Task<CachedResponse<Replay.Core.Contracts.Agents.AgentInfoCollection>> StartCachedGetAgents(string knownETag)
        {
            var uriTemplate = new UriTemplate("slave/agents");
            var pathVars = new NameValueCollection();
            var callParams = new List<object>();

            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgents()");
            var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentInfoCollection>(uriTemplate.BindByName(base.Uri, pathVars), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

    }
}

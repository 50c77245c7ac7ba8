/*
 * Wraps three replication endpoints (a slave core's replication policy, per-core replicated
 * agents' recovery point info, and one agent's recovery points) in typed client calls, each in
 * blocking, task-returning and ETag-aware cached forms. Every method binds its arguments into a
 * relative URI template and wraps the call in a performance mark from the current
 * WebPerformanceLogger. The plain and Start forms check DoInMemoryCalls. If it is set, they skip
 * the URI and pass the interface name, method name and a positional argument list to an in-process
 * dispatcher. The cached forms do not check that flag and go over the service URI.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using WCFClientBase;

    /// <summary>
    /// Handles communication with the ReplicationManagementCore Service
    /// </summary>
    public partial class ReplicationManagementCoreClient : ClientBase, IReplicationManagementCoreClient
    {
        #region IReplicationManagementCoreClient Members

        /// <summary>
        /// Sends the policy for the given slave core with a PUT, returning nothing. It chooses the
        /// in-process or remote path once per call from DoInMemoryCalls.
        /// </summary>
        public void SetRemoteSlaveCoreReplicationPolicy(string slaveCoreId, Contracts.Replication.ReplicationPolicy policy)
        {
            // The {slaveCoreId} placeholder must match the key added to queryParams below, because
            // BindByName substitutes values by name.
            const string relativePath = "cores/slaves/{slaveCoreId}/settings/policy";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            // The value is encoded here before binding, so the template receives the output of
            // ParameterEncoder rather than the raw id.
            queryParams.Add("slaveCoreId", ParameterEncoder.Encode(slaveCoreId));

            // Positional arguments for the in-memory dispatch, listed in the same order as this
            // method's own parameters; the remote branch ignores this list and sends policy as the
            // request body instead.
            var parameters = new List<object> { slaveCoreId, policy };
            // In-memory mode routes the call to a service implementation by name, so no URI is
            // built on this branch.
            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                // A fresh GUID is made only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets string.Empty as its
                // tag. The same tag must be passed to EndMark so the two marks pair up.
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark is labelled as the IReplicationManagement contract method in both
                // branches, so timings from in-memory and remote calls are reported under one
                // name.
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetRemoteSlaveCoreReplicationPolicy()");

                // The interface and method names are strings, so renaming the contract method
                // without updating them here would break the dispatch.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetRemoteSlaveCoreReplicationPolicy", parameters);

                // EndMark is reached only after the call returns normally, because it follows the
                // call with no enclosing finally.
                perfLogger.EndMark(tag);
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetRemoteSlaveCoreReplicationPolicy()");

                // For an id whose encoded form is E, the address becomes Uri joined with
                // cores/slaves/E/settings/policy; the policy object is the request body and the
                // verb is PUT.
                ExecuteServiceCall<Contracts.Replication.ReplicationPolicy>(new UriTemplate(relativePath).BindByName(Uri, queryParams), policy, "PUT");

                perfLogger.EndMark(tag);
            }
        }
        /// <summary>
        /// Task-returning form of the policy update with the same routing, where the performance
        /// mark is closed by a continuation instead of inline.
        /// </summary>
        public Task StartSetRemoteSlaveCoreReplicationPolicy(string slaveCoreId, Contracts.Replication.ReplicationPolicy policy)
        {
            const string relativePath = "cores/slaves/{slaveCoreId}/settings/policy";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("slaveCoreId", ParameterEncoder.Encode(slaveCoreId));

            var parameters = new List<object> { slaveCoreId, policy };

            // Both branches start the mark before starting the task, so the measured span includes
            // the time to schedule the call.
            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetRemoteSlaveCoreReplicationPolicy()");

                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetRemoteSlaveCoreReplicationPolicy", parameters);
                // The continuation runs however the task finishes, faulted or cancelled included,
                // so the mark is closed in every outcome; its own task is discarded.
                task.ContinueWith(t => perfLogger.EndMark(tag));
                // The original task is returned, not the continuation, so callers observe the
                // service call's completion and faults, and EndMark may run after an awaiting
                // caller has resumed.
                return task;
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetRemoteSlaveCoreReplicationPolicy()");

                // Same URI binding and PUT body as the blocking form; the only difference is that
                // the call is started rather than awaited here.
                var task = StartExecuteServiceCall<Contracts.Replication.ReplicationPolicy>(new UriTemplate(relativePath).BindByName(Uri, queryParams), policy, "PUT");
                task.ContinueWith(t => perfLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Reads a slave core's replication policy with a GET on the same path the setter writes
        /// to, so a value stored by SetRemoteSlaveCoreReplicationPolicy is read back from one
        /// address.
        /// </summary>
        public Contracts.Replication.ReplicationPolicy GetRemoteSlaveCoreReplicationPolicy(string slaveCoreId)
        {
            const string relativePath = "cores/slaves/{slaveCoreId}/settings/policy";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("slaveCoreId", ParameterEncoder.Encode(slaveCoreId));

            var parameters = new List<object> { slaveCoreId };
            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteSlaveCoreReplicationPolicy()");

                // The generic argument tells the in-memory dispatcher which result type to return
                // for the named contract method.
                var result = ExecuteInMemoryServiceCall<Contracts.Replication.ReplicationPolicy>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteSlaveCoreReplicationPolicy", parameters);

                perfLogger.EndMark(tag);
                return result;
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteSlaveCoreReplicationPolicy()");

                // A GET carries no body, so only the bound URI and the verb are passed, with the
                // policy type as the expected response.
                var result = ExecuteServiceCall<Contracts.Replication.ReplicationPolicy>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET");

                perfLogger.EndMark(tag);
                return result;
            }
        }
        /// <summary>
        /// Task form of the policy read; the result is available through the returned task once the
        /// GET or in-memory call finishes.
        /// </summary>
        public Task<Contracts.Replication.ReplicationPolicy> StartGetRemoteSlaveCoreReplicationPolicy(string slaveCoreId)
        {
            const string relativePath = "cores/slaves/{slaveCoreId}/settings/policy";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("slaveCoreId", ParameterEncoder.Encode(slaveCoreId));

            var parameters = new List<object> { slaveCoreId };

            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteSlaveCoreReplicationPolicy()");

                var task = StartExecuteInMemoryServiceCall<Contracts.Replication.ReplicationPolicy>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteSlaveCoreReplicationPolicy", parameters);
                // The continuation only closes the mark; the policy value is read from the task
                // the method returns.
                task.ContinueWith(t => perfLogger.EndMark(tag));
                return task;
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteSlaveCoreReplicationPolicy()");

                var task = StartExecuteServiceCall<Contracts.Replication.ReplicationPolicy>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET");
                task.ContinueWith(t => perfLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Fetches the policy with the caller's last known ETag and wraps the outcome in a
        /// CachedResponse. There is no in-memory branch, so this goes over the service URI even
        /// when DoInMemoryCalls is set.
        /// </summary>
        public CachedResponse<Contracts.Replication.ReplicationPolicy> CachedGetRemoteSlaveCoreReplicationPolicy(string slaveCoreId, string knownETag)
        {
            const string relativePath = "cores/slaves/{slaveCoreId}/settings/policy";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("slaveCoreId", ParameterEncoder.Encode(slaveCoreId));

            var parameters = new List<object> { slaveCoreId };
            // The mark reuses the plain read's label, so cached and uncached policy reads are
            // timed under one name.
            var perfLogger = Profiling.WebPerformanceLogger.Current;
            var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteSlaveCoreReplicationPolicy()");

            // knownETag is passed to the execution helper beside the verb; how a match is reported
            // is up to CachedResponse and the helper, not this method.
            var result = ExecuteServiceCall<Contracts.Replication.ReplicationPolicy>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET", knownETag);

            perfLogger.EndMark(tag);
            return result;
        }
        /// <summary>
        /// Task form of the cached policy read, again without the in-memory branch, so it also goes
        /// over the service URI regardless of DoInMemoryCalls.
        /// </summary>
        public Task<CachedResponse<Contracts.Replication.ReplicationPolicy>> StartCachedGetRemoteSlaveCoreReplicationPolicy(string slaveCoreId, string knownETag)
        {
            const string relativePath = "cores/slaves/{slaveCoreId}/settings/policy";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("slaveCoreId", ParameterEncoder.Encode(slaveCoreId));

            var parameters = new List<object> { slaveCoreId };
            var perfLogger = Profiling.WebPerformanceLogger.Current;
            var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteSlaveCoreReplicationPolicy()");

            var task = StartExecuteServiceCall<Contracts.Replication.ReplicationPolicy>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET", knownETag);
            // As in the other Start methods, the mark ends when the task finishes and the original
            // task is handed back unchanged.
            task.ContinueWith(t => perfLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Gets the recovery point info collection for agents under the given core through
        /// cores/{coreId}/agents/rpsinfo.
        /// </summary>
        public Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo(string coreId)
        {
            // The only placeholder is {coreId}, so a single name/value pair is enough for
            // BindByName.
            const string relativePath = "cores/{coreId}/agents/rpsinfo";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));

            var parameters = new List<object> { coreId };
            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicatedAgentsRecoveryPointsInfo()");

                // The in-memory call receives a one-element argument list holding coreId.
                var result = ExecuteInMemoryServiceCall<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetReplicatedAgentsRecoveryPointsInfo", parameters);

                perfLogger.EndMark(tag);
                return result;
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicatedAgentsRecoveryPointsInfo()");

                // For a core id whose encoded form is C, the request is a GET on Uri joined with
                // cores/C/agents/rpsinfo.
                var result = ExecuteServiceCall<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET");

                perfLogger.EndMark(tag);
                return result;
            }
        }
        /// <summary>
        /// Task form of the agents' recovery point info read; the mark is closed when the task
        /// completes.
        /// </summary>
        public Task<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection> StartGetReplicatedAgentsRecoveryPointsInfo(string coreId)
        {
            const string relativePath = "cores/{coreId}/agents/rpsinfo";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));

            var parameters = new List<object> { coreId };

            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicatedAgentsRecoveryPointsInfo()");

                var task = StartExecuteInMemoryServiceCall<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetReplicatedAgentsRecoveryPointsInfo", parameters);
                // EndMark runs on completion of the in-memory task, whatever its outcome.
                task.ContinueWith(t => perfLogger.EndMark(tag));
                return task;
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicatedAgentsRecoveryPointsInfo()");

                var task = StartExecuteServiceCall<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET");
                task.ContinueWith(t => perfLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// ETag-aware read of the same collection; it takes the remote path even in in-memory mode.
        /// </summary>
        public CachedResponse<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection> CachedGetReplicatedAgentsRecoveryPointsInfo(string coreId, string knownETag)
        {
            const string relativePath = "cores/{coreId}/agents/rpsinfo";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));

            var parameters = new List<object> { coreId };
            var perfLogger = Profiling.WebPerformanceLogger.Current;
            var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicatedAgentsRecoveryPointsInfo()");

            // The ETag travels with the GET, and the typed collection comes back inside a
            // CachedResponse.
            var result = ExecuteServiceCall<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET", knownETag);

            perfLogger.EndMark(tag);
            return result;
        }
        /// <summary>
        /// Task form of the cached collection read.
        /// </summary>
        public Task<CachedResponse<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>> StartCachedGetReplicatedAgentsRecoveryPointsInfo(string coreId, string knownETag)
        {
            const string relativePath = "cores/{coreId}/agents/rpsinfo";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));

            var parameters = new List<object> { coreId };
            var perfLogger = Profiling.WebPerformanceLogger.Current;
            var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicatedAgentsRecoveryPointsInfo()");

            var task = StartExecuteServiceCall<Contracts.Replication.RemoteAgentRecoveryPointsInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET", knownETag);
            // Closes the mark when the cached GET finishes; the returned task is the service call
            // itself.
            task.ContinueWith(t => perfLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Lists recovery point summaries for one agent on one core, using a two-placeholder path.
        /// </summary>
        public Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection GetRemoteAgentsRecoveryPoints(string coreId, string agentId)
        {
            // The template spells the placeholder agentid, which is why the key added below uses
            // that spelling and not the parameter name agentId.
            const string relativePath = "cores/{coreId}/agents/{agentid}/recoveryPoints";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));
            // Both keys must be present for BindByName to fill both path segments; each value is
            // encoded first.
            queryParams.Add("agentid", ParameterEncoder.Encode(agentId));

            // The argument order is coreId then agentId, matching this method's signature for the
            // positional in-memory dispatch.
            var parameters = new List<object> { coreId, agentId };
            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteAgentsRecoveryPoints()");

                var result = ExecuteInMemoryServiceCall<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteAgentsRecoveryPoints", parameters);

                perfLogger.EndMark(tag);
                return result;
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteAgentsRecoveryPoints()");

                // For encoded ids C and A, the GET goes to Uri joined with
                // cores/C/agents/A/recoveryPoints.
                var result = ExecuteServiceCall<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET");

                perfLogger.EndMark(tag);
                return result;
            }
        }
        /// <summary>
        /// Task form of the per-agent recovery point listing, with the mark closed by a
        /// continuation.
        /// </summary>
        public Task<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> StartGetRemoteAgentsRecoveryPoints(string coreId, string agentId)
        {
            const string relativePath = "cores/{coreId}/agents/{agentid}/recoveryPoints";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));
            queryParams.Add("agentid", ParameterEncoder.Encode(agentId));

            var parameters = new List<object> { coreId, agentId };

            if (DoInMemoryCalls)
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteAgentsRecoveryPoints()");

                var task = StartExecuteInMemoryServiceCall<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteAgentsRecoveryPoints", parameters);
                // The continuation only ends the mark; the summary collection comes from the
                // returned task.
                task.ContinueWith(t => perfLogger.EndMark(tag));
                return task;
            }
            else
            {
                var perfLogger = Profiling.WebPerformanceLogger.Current;
                var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteAgentsRecoveryPoints()");

                var task = StartExecuteServiceCall<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET");
                task.ContinueWith(t => perfLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// ETag-aware per-agent listing; there is no in-memory branch, so the bound URI is used
        /// whatever DoInMemoryCalls says.
        /// </summary>
        public CachedResponse<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection> CachedGetRemoteAgentsRecoveryPoints(string coreId, string agentId, string knownETag)
        {
            const string relativePath = "cores/{coreId}/agents/{agentid}/recoveryPoints";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));
            queryParams.Add("agentid", ParameterEncoder.Encode(agentId));

            var parameters = new List<object> { coreId, agentId };
            var perfLogger = Profiling.WebPerformanceLogger.Current;
            var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteAgentsRecoveryPoints()");

            // Same two-segment binding as the plain read, with knownETag added to the GET.
            var result = ExecuteServiceCall<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET", knownETag);

            perfLogger.EndMark(tag);
            return result;
        }
        /// <summary>
        /// Task form of the cached per-agent listing, timed under the same label as the uncached
        /// read.
        /// </summary>
        public Task<CachedResponse<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>> StartCachedGetRemoteAgentsRecoveryPoints(string coreId, string agentId, string knownETag)
        {
            const string relativePath = "cores/{coreId}/agents/{agentid}/recoveryPoints";

            var queryParams = new System.Collections.Specialized.NameValueCollection();
            queryParams.Add("coreId", ParameterEncoder.Encode(coreId));
            queryParams.Add("agentid", ParameterEncoder.Encode(agentId));

            var parameters = new List<object> { coreId, agentId };
            var perfLogger = Profiling.WebPerformanceLogger.Current;
            var tag = perfLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteAgentsRecoveryPoints()");

            var task = StartExecuteServiceCall<Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(new UriTemplate(relativePath).BindByName(Uri, queryParams), "GET", knownETag);
            task.ContinueWith(t => perfLogger.EndMark(tag));
            // The caller receives the service task, so its result or fault reaches the caller
            // directly and does not pass through the logging continuation.
            return task;
        }

        #endregion
    }
}

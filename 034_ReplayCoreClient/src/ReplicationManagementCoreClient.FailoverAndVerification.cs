/*
 * Sends replication management requests for the config, force, agent failback and failover, and
 * slave-core verification routes. Each request goes either through an in-memory dispatch or
 * through an HTTP call against the client's base Uri. Each method builds a relative UriTemplate
 * and fills a NameValueCollection with encoded path and query values; all but the cached
 * configuration read also build a positional argument list for the in-memory route. The
 * DoInMemoryCalls flag picks the route at call time, except in the cached configuration read,
 * which only uses StartExecuteServiceCall. Every call is bracketed by StartMark and EndMark on the
 * current WebPerformanceLogger: synchronous methods end the mark once the call returns, and
 * asynchronous ones end it in a continuation of the returned task.
 */
using System;
using WCFClientBase;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
#pragma warning disable 1591
namespace Replay.Core.Client
{
    /// <summary>
    /// The client class of ReplicationManagementCoreService.
    /// </summary>
    public partial class ReplicationManagementCoreClient : ClientBase , IReplicationManagementCoreClient
    {
        /// <summary>
        /// Asynchronously executes GetReplicationConfiguration
        /// </summary>
        /// <param name="knownETag">
        /// The current ETag. If the server determines that the ETag matches the current resource,
        /// it returns an empty body with a status code of 'NotModified'
        /// </param>
        public Task<CachedResponse<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>> StartCachedGetReplicationConfiguration(string knownETag)
        {
            // The config template has no variables, so binding it with an empty parameter
            // collection gives the base Uri followed by config; the set methods below write to
            // this same route with PUT.
            var uriTemplate = new UriTemplate("config");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>();

            var pLogger = Profiling.WebPerformanceLogger.Current;
            // A fresh Guid string is used as the tag only when the current logger is a
            // WebPerformanceLoggerImplementation, so overlapping calls get distinct tags for
            // pairing their start and end marks; any other logger receives String.Empty as the
            // tag.
            var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
            // This method has no DoInMemoryCalls branch: the read always goes through
            // StartExecuteServiceCall with GET, and knownETag is passed along so the task can
            // produce a CachedResponse.
            var task = this.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // ContinueWith with default options runs whether the task completes, faults or is
            // cancelled, so the end mark is written in every outcome; the continuation itself is
            // discarded, and returning the original task lets callers see its own result or
            // exception.
            task.ContinueWith(t => pLogger.EndMark(performanceTag));
            return task;
        }

        /// <summary>
        /// Executes SetReplicationConfiguration
        /// </summary>
        public void SetReplicationConfiguration(Replay.Core.Contracts.Replication.ReplicationServiceConfiguration replicationConfiguration)
        {
            // Same config route as the cached read, but written with PUT and the configuration as
            // the request body.
            var uriTemplate = new UriTemplate("config");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // The in-memory list carries the arguments by position only, in signature order; it is
            // built on both paths but only consumed when DoInMemoryCalls is set.
            var inMemoryParameters = new List<object>(){replicationConfiguration};
            // DoInMemoryCalls is read once per call, so one operation cannot switch routes partway
            // through.
            if (DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetReplicationConfiguration()");
                // On the in-memory route the operation is identified only by the contract name
                // string, the operation name string and the argument list, so these literals must
                // stay in step with the contract.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetReplicationConfiguration",inMemoryParameters);
                // The mark ends only after the synchronous call returns, so the measured span
                // covers the whole dispatch.
                pLogger.EndMark(performanceTag);
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetReplicationConfiguration()");
                // The generic argument is the request body type; the configuration is sent as the
                // PUT body to the bound config Uri, and any return value is ignored.
                ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(Uri, parameters),replicationConfiguration, "PUT");
                pLogger.EndMark(performanceTag);
            }
        }

        /// <summary>
        /// Asynchronously executes SetReplicationConfiguration
        /// </summary>
        public Task StartSetReplicationConfiguration(Replay.Core.Contracts.Replication.ReplicationServiceConfiguration replicationConfiguration)
        {
            // Same route, verb and argument list as SetReplicationConfiguration, but the work is
            // handed back as a task instead of being awaited here.
            var uriTemplate = new UriTemplate("config");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>(){replicationConfiguration};
            if(DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetReplicationConfiguration()");
                // The in-memory task is returned as is; the mark cannot end here because the work
                // may still be running, so it ends in the continuation below.
                var t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetReplicationConfiguration",inMemoryParameters);
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetReplicationConfiguration()");
                // The continuation ignores its argument and runs in every completion state, so a
                // failed PUT still closes the mark while the fault stays on t for the caller to
                // observe.
                var t = StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(Uri, parameters),replicationConfiguration, "PUT");
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
        }

        /// <summary>
        /// Executes ForceReplication
        /// </summary>
        public void ForceReplication(Replay.Core.Contracts.Replication.ForceReplicationRequest forceReplicationRequest)
        {
            // The force route has no path variables; the request object travels as the PUT body
            // over HTTP, or as the single in-memory argument.
            var uriTemplate = new UriTemplate("force");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>(){forceReplicationRequest};
            if (DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.ForceReplication()");
                // The operation name passed here must match the string used in the asynchronous
                // variant so both routes reach the same in-memory operation.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "ForceReplication",inMemoryParameters);
                pLogger.EndMark(performanceTag);
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.ForceReplication()");
                // PUT with the request as body and the request type as the generic argument; no
                // result is read.
                ExecuteServiceCall<Replay.Core.Contracts.Replication.ForceReplicationRequest>(uriTemplate.BindByName(Uri, parameters),forceReplicationRequest, "PUT");
                pLogger.EndMark(performanceTag);
            }
        }

        /// <summary>
        /// Asynchronously executes ForceReplication
        /// </summary>
        public Task StartForceReplication(Replay.Core.Contracts.Replication.ForceReplicationRequest forceReplicationRequest)
        {
            // Asynchronous counterpart of ForceReplication with the same route, verb and body.
            var uriTemplate = new UriTemplate("force");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>(){forceReplicationRequest};
            if(DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.ForceReplication()");
                // The returned task is the in-memory call itself, not the logging continuation.
                var t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "ForceReplication",inMemoryParameters);
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.ForceReplication()");
                // The end mark waits on t through ContinueWith, so it is written after the PUT
                // finishes, fails or is cancelled.
                var t = StartExecuteServiceCall<Replay.Core.Contracts.Replication.ForceReplicationRequest>(uriTemplate.BindByName(Uri, parameters),forceReplicationRequest, "PUT");
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
        }

        /// <summary>
        /// Executes SwitchReplicatedAgentToFailover
        /// </summary>
        public void SwitchReplicatedAgentToFailover(string coreId, string agentId, string ignoreReplication)
        {
            // Two path variables and one query variable; for example, if the encoded values are
            // c1, a2 and true, binding against the base Uri gives
            // base/cores/c1/agents/a2/failback?ignoreRunningReplicationJobs=true.
            var uriTemplate = new UriTemplate("cores/{coreId}/agents/{agentId}/failback?ignoreRunningReplicationJobs={ignoreReplication}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // Values pass through ParameterEncoder.Encode before binding, whereas the in-memory
            // list below takes them as passed, so the two routes receive differently prepared
            // inputs.
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            // ignoreReplication is a string rather than a bool, so whatever text the caller passes
            // becomes the ignoreRunningReplicationJobs query value.
            parameters.Add("ignoreReplication", ParameterEncoder.Encode(ignoreReplication));
            // Positional order is coreId, agentId, ignoreReplication, matching the signature.
            var inMemoryParameters = new List<object>(){coreId, agentId, ignoreReplication};
            if (DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchReplicatedAgentToFailover()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SwitchReplicatedAgentToFailover",inMemoryParameters);
                pLogger.EndMark(performanceTag);
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchReplicatedAgentToFailover()");
                // The non-generic ExecuteServiceCall sends POST with no body; all three inputs
                // travel only in the bound Uri.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                pLogger.EndMark(performanceTag);
            }
        }

        /// <summary>
        /// Asynchronously executes SwitchReplicatedAgentToFailover
        /// </summary>
        public Task StartSwitchReplicatedAgentToFailover(string coreId, string agentId, string ignoreReplication)
        {
            // Same failback template and parameter binding as the synchronous method, including
            // the query value.
            var uriTemplate = new UriTemplate("cores/{coreId}/agents/{agentId}/failback?ignoreRunningReplicationJobs={ignoreReplication}");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("ignoreReplication", ParameterEncoder.Encode(ignoreReplication));
            var inMemoryParameters = new List<object>(){coreId, agentId, ignoreReplication};
            if(DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchReplicatedAgentToFailover()");
                // The in-memory task is returned directly; its end mark is chained on below.
                var t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SwitchReplicatedAgentToFailover",inMemoryParameters);
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchReplicatedAgentToFailover()");
                // POST without a body, as in the synchronous method; the caller receives t, not
                // the logging continuation.
                var t = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
        }

        /// <summary>
        /// Executes SwitchFailoverAgentToReplicated
        /// </summary>
        public void SwitchFailoverAgentToReplicated(string coreId, string agentId)
        {
            // Two path variables and no query; with encoded values c1 and a2 the bound Uri ends in
            // cores/c1/agents/a2/failover.
            var uriTemplate = new UriTemplate("cores/{coreId}/agents/{agentId}/failover");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            // Only the two identifiers are passed, in signature order, since this operation takes
            // no body.
            var inMemoryParameters = new List<object>(){coreId, agentId};
            if (DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchFailoverAgentToReplicated()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SwitchFailoverAgentToReplicated",inMemoryParameters);
                pLogger.EndMark(performanceTag);
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchFailoverAgentToReplicated()");
                // POST with no body; both identifiers are carried in the path.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                pLogger.EndMark(performanceTag);
            }
        }

        /// <summary>
        /// Asynchronously executes SwitchFailoverAgentToReplicated
        /// </summary>
        public Task StartSwitchFailoverAgentToReplicated(string coreId, string agentId)
        {
            // Same failover route and binding as the synchronous method.
            var uriTemplate = new UriTemplate("cores/{coreId}/agents/{agentId}/failover");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var inMemoryParameters = new List<object>(){coreId, agentId};
            if(DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchFailoverAgentToReplicated()");
                // The in-memory task is returned directly, and EndMark runs when it finishes in
                // any state.
                var t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SwitchFailoverAgentToReplicated",inMemoryParameters);
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SwitchFailoverAgentToReplicated()");
                // POST with no body, returned as a task whose completion triggers the end mark.
                var t = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
        }

        /// <summary>
        /// Executes VerifyAddAgentsByDemand
        /// </summary>
        public void VerifyAddAgentsByDemand(Replay.Core.Contracts.Replication.AddAgentsVerificationByDemand verificationRequest)
        {
            // A fixed route with no variables: slave is a literal segment of the template, not a
            // parameter, so the empty collection binds it unchanged.
            var uriTemplate = new UriTemplate("cores/slave/agents/demand/verify");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>(){verificationRequest};
            if (DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemand()");
                // The verification request is the only in-memory argument.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByDemand",inMemoryParameters);
                pLogger.EndMark(performanceTag);
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemand()");
                // POST with the verification request as body and its type as the generic argument;
                // any result is ignored.
                ExecuteServiceCall<Replay.Core.Contracts.Replication.AddAgentsVerificationByDemand>(uriTemplate.BindByName(Uri, parameters),verificationRequest, "POST");
                pLogger.EndMark(performanceTag);
            }
        }

        /// <summary>
        /// Asynchronously executes VerifyAddAgentsByDemand
        /// </summary>
        public Task StartVerifyAddAgentsByDemand(Replay.Core.Contracts.Replication.AddAgentsVerificationByDemand verificationRequest)
        {
            // Same fixed route, verb and body as the synchronous method.
            var uriTemplate = new UriTemplate("cores/slave/agents/demand/verify");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>(){verificationRequest};
            if(DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemand()");
                // Returned as is; the continuation only writes the end mark.
                var t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByDemand",inMemoryParameters);
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemand()");
                // The asynchronous POST task is returned to the caller; EndMark runs after it
                // settles.
                var t = StartExecuteServiceCall<Replay.Core.Contracts.Replication.AddAgentsVerificationByDemand>(uriTemplate.BindByName(Uri, parameters),verificationRequest, "POST");
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
        }

        /// <summary>
        /// Executes VerifyAddAgentsByRequest
        /// </summary>
        public void VerifyAddAgentsByRequest(Replay.Core.Contracts.Replication.AddAgentsVerificationByRequest verificationRequest)
        {
            // Differs from the demand route only in the request segment and in the body type
            // AddAgentsVerificationByRequest.
            var uriTemplate = new UriTemplate("cores/slave/agents/request/verify");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>(){verificationRequest};
            if (DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequest()");
                // The in-memory operation name must match the string used by the asynchronous
                // variant.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByRequest",inMemoryParameters);
                pLogger.EndMark(performanceTag);
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequest()");
                // POST with the request as body; the generic argument names its type.
                ExecuteServiceCall<Replay.Core.Contracts.Replication.AddAgentsVerificationByRequest>(uriTemplate.BindByName(Uri, parameters),verificationRequest, "POST");
                pLogger.EndMark(performanceTag);
            }
        }

        /// <summary>
        /// Asynchronously executes VerifyAddAgentsByRequest
        /// </summary>
        public Task StartVerifyAddAgentsByRequest(Replay.Core.Contracts.Replication.AddAgentsVerificationByRequest verificationRequest)
        {
            // Same request route and body as the synchronous method.
            var uriTemplate = new UriTemplate("cores/slave/agents/request/verify");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            var inMemoryParameters = new List<object>(){verificationRequest};
            if(DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequest()");
                // Returned directly, with the end mark chained on the same task.
                var t = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByRequest",inMemoryParameters);
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByRequest()");
                // POST whose task is returned; the continuation closes the mark regardless of
                // outcome.
                var t = StartExecuteServiceCall<Replay.Core.Contracts.Replication.AddAgentsVerificationByRequest>(uriTemplate.BindByName(Uri, parameters),verificationRequest, "POST");
                t.ContinueWith(_ => pLogger.EndMark(performanceTag));
                return t;
            }
        }

        /// <summary>
        /// Executes VerifyAddAgentsByDemandForExistingCore
        /// </summary>
        public void VerifyAddAgentsByDemandForExistingCore(string coreId, Replay.Core.Contracts.Replication.AddAgentsVerificationByDemand verificationRequest)
        {
            // Same body type as VerifyAddAgentsByDemand, but coreId is bound into the path between
            // slave and agents; with encoded value c1 the route becomes
            // cores/slave/c1/agents/demand/verify.
            var uriTemplate = new UriTemplate("cores/slave/{coreId}/agents/demand/verify");
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("coreId", ParameterEncoder.Encode(coreId));
            // coreId comes first in the in-memory list, ahead of the request; over HTTP it reaches
            // the server only through the path.
            var inMemoryParameters = new List<object>(){coreId, verificationRequest};
            if (DoInMemoryCalls)
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemandForExistingCore()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "VerifyAddAgentsByDemandForExistingCore",inMemoryParameters);
                pLogger.EndMark(performanceTag);
            }
            else
            {
                var pLogger = Profiling.WebPerformanceLogger.Current;
                var performanceTag = pLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                pLogger.StartMark(performanceTag,"WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.VerifyAddAgentsByDemandForExistingCore()");
                // Only the verification request is sent as the POST body, because coreId is
                // already part of the bound Uri.
                ExecuteServiceCall<Replay.Core.Contracts.Replication.AddAgentsVerificationByDemand>(uriTemplate.BindByName(Uri, parameters),verificationRequest, "POST");
                pLogger.EndMark(performanceTag);
            }
        }

    }
}
#pragma warning restore 1591

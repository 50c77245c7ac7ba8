/*
 * Starts cloud replication for one agent, either by dispatching to an in-process service
 * implementation or by sending an HTTP GET to "cloud/{agentId}", as DoInMemoryCalls selects. The
 * blocking and task-returning methods build the same URI template, encoded query values and
 * positional argument list before choosing a path. Each dispatch is wrapped in a performance mark
 * that starts just before the call and ends after it finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using Microsoft.Http;

using Replay.Core.Contracts.Replication;
using Replay.Core.Client;

using Replay.Profiling;

using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// ReplicationManagementService client
    /// </summary>
    public partial class ReplicationManagementCoreClient : ClientBase, IReplicationManagementCoreClient
    {
        /// <summary>
        /// Starts cloud replication for the given agent.
        /// </summary>
        /// <param name="agentId">Identifier of the agent.</param>
        public void StartCloudReplication(string agentId)
        {
            // BindByName fills the {agentId} placeholder by name from __queryParameters, so the
            // collection key must match the placeholder name.
            UriTemplate __uriTemplate = new UriTemplate("cloud/{agentId}");
			NameValueCollection __queryParameters = new NameValueCollection();
			// The encoded value goes only into the HTTP URI; the in-memory list below gets the raw
			// agent id.
			__queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> __inMemoryCallParameters = new List<object>();
            // The in-memory call receives arguments by position, so their order must match the
            // service method's parameter list.
            __inMemoryCallParameters.Add(agentId);
            if (DoInMemoryCalls)
            {
				WebPerformanceLogger __logger = WebPerformanceLogger.Current;
				
				// A new GUID mark id is made only when the current logger is the concrete
				// implementation type; otherwise the empty string is passed to both StartMark and
				// EndMark.
				string __perfId = __logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__perfId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.StartCloudReplication()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "StartCloudReplication", __inMemoryCallParameters);
				
				// This is reached only if the call returns normally, so an exception leaves the
				// mark open.
				__logger.EndMark(__perfId);
            }
            else
            {
                WebPerformanceLogger __logger = WebPerformanceLogger.Current;
				
				string __perfId = __logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__perfId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.StartCloudReplication()");

                // The bound URI is the base Uri plus "cloud/" and the encoded id, for example
                // "cloud/a1" for agent "a1".
                ExecuteServiceCall(__uriTemplate.BindByName(Uri, __queryParameters), "GET");
				
				__logger.EndMark(__perfId);
            }
        }
        
        /// <summary>
        /// Starts cloud replication for the given agent asynchronously.
        /// </summary>
        /// <param name="agentId">Identifier of the agent.</param>
        public Task StartStartCloudReplication(string agentId)
        {
            UriTemplate __uriTemplate = new UriTemplate("cloud/{agentId}");
			NameValueCollection __queryParameters = new NameValueCollection();
			__queryParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> __inMemoryCallParameters = new List<object>();
            __inMemoryCallParameters.Add(agentId);
            if (this.DoInMemoryCalls)
            {
				WebPerformanceLogger __logger = WebPerformanceLogger.Current;
				
				string __perfId = __logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__perfId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.StartCloudReplication()");

                System.Threading.Tasks.Task __task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "StartCloudReplication", __inMemoryCallParameters);
				// The continuation ends the mark however the task completes, but the original task
				// is returned, so callers still see its own fault or cancellation.
				__task.ContinueWith(t => { __logger.EndMark(__perfId); } );
				return __task;
            }
            else
            {
                WebPerformanceLogger __logger = WebPerformanceLogger.Current;
				
				string __perfId = __logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__perfId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.StartCloudReplication()");

                System.Threading.Tasks.Task __task = this.StartExecuteServiceCall(__uriTemplate.BindByName(this.Uri, __queryParameters), "GET");
				// Same pattern as the in-memory branch: the mark closes on completion of the HTTP
				// call task.
				__task.ContinueWith(t => { __logger.EndMark(__perfId); } );
				return __task;
            }
        }

    }

}

/*
 * Exposes the log truncation service's force operation for a single agent, as a blocking call and
 * a Task-returning variant, under the constructor's uri with logtruncation/ appended. Each call
 * either dispatches in memory by contract and method name with the agent id and target, or sends a
 * POST whose path carries the encoded agent id and whose body is the target. A performance mark
 * pair with a per-call tag is placed around each call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.LogTruncation;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
    public class LogTruncationManagementCoreClient : ClientBase, ILogTruncationManagementCoreClient
    {
        /// <summary>
        /// logtruncation/ is resolved relative to uri, so the base needs a trailing slash to keep
        /// its last path segment.
        /// </summary>
        internal LogTruncationManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "logtruncation/"))
        {
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Hands the base reset this client's service Uri, the one that includes logtruncation/.
        /// </summary>
        public void ResetConnection()
        {
            base.ResetConnection(Uri);
        }

        
        /// <summary>
        /// Forces log truncation for one agent and the given target component type. The route is
        /// chosen per call by DoInMemoryCalls.
        /// </summary>
        public void ForceLogTruncation(string agentId, Replay.Common.Contracts.Transfer.TargetComponentTypes target)
        {
            var uriTemplate = new System.UriTemplate("agents/{agentId}/force");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();
            // The agent id fills the {agentId} slot only after ParameterEncoder.Encode, while the
            // in-memory list below receives it unencoded.
            parameters.Add("agentId",WCFClientBase.ParameterEncoder.Encode(agentId));

            // In-memory arguments follow the contract order, agent id then target. Over HTTP the
            // id appears only in the path and the target is the POST body.
            var methodParameters = new List<object> { agentId, target };

            if (DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.LogTruncation.ILogTruncationManagement.ForceLogTruncation()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.LogTruncation.ILogTruncationManagement", "ForceLogTruncation", methodParameters);
                
                WebPerformanceLogger.Current.EndMark(tag);
            }
            else
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.LogTruncation.ILogTruncationManagement.ForceLogTruncation()");

                // No result is read from the POST; the call only completes or fails.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), target, "POST");
                
                WebPerformanceLogger.Current.EndMark(tag);
            }
        }
        
        
        /// <summary>
        /// Task form of ForceLogTruncation, with the same encoding, argument order and route
        /// choice.
        /// </summary>
        public Task StartForceLogTruncation(string agentId, Replay.Common.Contracts.Transfer.TargetComponentTypes target)
        {            
            var uriTemplate = new System.UriTemplate("agents/{agentId}/force");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("agentId",WCFClientBase.ParameterEncoder.Encode(agentId));

            var methodParameters = new List<object> { agentId, target };

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.LogTruncation.ILogTruncationManagement.ForceLogTruncation()");
                
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.LogTruncation.ILogTruncationManagement", "ForceLogTruncation", methodParameters); 
                // EndMark runs whenever the task ends, including on failure, but the caller gets
                // the original task and does not wait for this continuation.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.LogTruncation.ILogTruncationManagement.ForceLogTruncation()");
                
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), target, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
    }
}

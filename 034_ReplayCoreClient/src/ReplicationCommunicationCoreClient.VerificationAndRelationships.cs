/*
 * Client-side proxy calls for replication verification and agent-to-repository relationship
 * queries, each sent either to an in-process service or over HTTP. Every method builds two
 * argument sets: a UriTemplate with encoded values in a NameValueCollection for the HTTP path, and
 * a plain object list for the in-memory path. The inherited DoInMemoryCalls flag picks the route
 * on every call. Both routes are bracketed by StartMark and EndMark on the current
 * WebPerformanceLogger under a per-call tag. Each synchronous method is paired with a
 * Start-prefixed variant that returns a Task, except the by-demand relationship query.
 */
namespace Replay.Core.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Threading.Tasks;
	using WCFClientBase;
	using Profiling;
	using Contracts.Replication;
	using Contracts.Replication.Pairing;
	
	public partial class ReplicationCommunicationCoreClient : WCFClientBase.ClientBase, IReplicationCommunicationCoreClient
	{
		/// <summary>
		/// Asks the remote side to start verifying replication for one agent and returns a Task.
		/// The Task has no result, so callers learn only completion or failure.
		/// </summary>
		public Task StartVerifyReplicationAbility(string agentId)
		{
			// The agent id is a path segment, so for agentId "a1" the bound address is the base
			// Uri followed by slave/agents/, the encoded "a1", then /replication/verifyStart.
			UriTemplate uriTemplate = new UriTemplate("slave/agents/{agentId}/replication/verifyStart");
			NameValueCollection _params = new NameValueCollection();
			// Only the HTTP route sees the encoded value; the in-memory list below gets the raw
			// agentId.
			_params.Add("agentId", ParameterEncoder.Encode(agentId));
			// Positional argument list for in-memory dispatch, filled in the same order as this
			// method's parameters.
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(agentId);
			
			// The flag is read on every call, so one client instance can switch routes between
			// calls.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID tag is generated only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets an empty tag for both
                // StartMark and EndMark.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The mark label names the service operation VerifyReplicationAbility, not this
                // Start-prefixed method, so sync and async calls of one operation log under the
                // same label.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationAbility()");
                // In-memory dispatch is by interface name and operation name strings. Here the
                // operation is VerifyReplicationAbility even though this client method is
                // StartVerifyReplicationAbility. A rename on the service side must be mirrored in
                // these strings.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "VerifyReplicationAbility", _paramsInMemory);
                // The continuation captures the logger fetched above, so EndMark goes to the same
                // instance that received StartMark even if Current has changed by completion. The
                // continuation task itself is discarded.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				// The original task is returned, not the continuation, so callers see the service
				// call's own completion, result and exception.
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationAbility()");
                // GET with no body; the only input reaches the service through the bound path.
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, _params), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		
		/// <summary>
		/// Sends the caller's core summary to the remote side for a pairing check and returns the
		/// summary it sends back. Blocks until the reply arrives.
		/// </summary>
		public RemoteCoreSummaryInfo VerifyReplicationCorePairingAbility(string useCredentials, RemoteCoreSummaryInfo coreInfo)
		{
			// useCredentials travels as a query-string value, while coreInfo goes in the request
			// body. For useCredentials "true" the address ends in
			// slave/replication/verifyStart/?useCredentials= followed by the encoded "true".
			UriTemplate uriTemplate = new UriTemplate("slave/replication/verifyStart/?useCredentials={useCredentials}");
			NameValueCollection _params = new NameValueCollection();
			_params.Add("useCredentials", ParameterEncoder.Encode(useCredentials));
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(useCredentials);
			// Order matters for the in-memory route: useCredentials first, then coreInfo, as in
			// this method's signature.
			_paramsInMemory.Add(coreInfo);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationCorePairingAbility()");
				// The generic argument is the expected result type of the in-memory operation.
				var retVal = ExecuteInMemoryServiceCall<RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "VerifyReplicationCorePairingAbility", _paramsInMemory);
				// EndMark runs only after the call has returned, so the mark spans the whole round
				// trip.
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationCorePairingAbility()");
				// Judging by the relationship calls below, the first type argument is the response
				// type and the second is the body type; here both are RemoteCoreSummaryInfo. POST
				// carries coreInfo as the body.
				var retVal = ExecuteServiceCall<RemoteCoreSummaryInfo, RemoteCoreSummaryInfo>(uriTemplate.BindByName(Uri, _params), coreInfo, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}

		
		/// <summary>
		/// Task-returning form of the pairing check; the Task result is the remote side's
		/// RemoteCoreSummaryInfo, on the same route and address as the blocking version.
		/// </summary>
		public Task<RemoteCoreSummaryInfo> StartVerifyReplicationCorePairingAbility(string useCredentials, RemoteCoreSummaryInfo coreInfo)
		{
			UriTemplate uriTemplate = new UriTemplate("slave/replication/verifyStart/?useCredentials={useCredentials}");
			NameValueCollection _params = new NameValueCollection();
			_params.Add("useCredentials", ParameterEncoder.Encode(useCredentials));
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(useCredentials);
			_paramsInMemory.Add(coreInfo);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationCorePairingAbility()");
                var task = StartExecuteInMemoryServiceCall<RemoteCoreSummaryInfo>("Replay.Core.Contracts.Replication.IReplicationCommunication", "VerifyReplicationCorePairingAbility", _paramsInMemory);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationCorePairingAbility()");
                // Same address, body and POST verb as the synchronous call, so both forms reach
                // one remote operation.
                var task = StartExecuteServiceCall<RemoteCoreSummaryInfo, RemoteCoreSummaryInfo>(uriTemplate.BindByName(Uri, _params), coreInfo, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		
		/// <summary>
		/// Asks the remote side to verify an AddAgentsDemand. No value is returned, so only
		/// completion or an exception reports the outcome.
		/// </summary>
		public void VerifyAddAgentsByDemand(AddAgentsDemand addAgentsDemand)
		{
			UriTemplate uriTemplate = new UriTemplate("slave/demand/agents/verify");
			// The template has no variables, but BindByName still needs a collection, so an empty
			// one is passed.
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(addAgentsDemand);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByDemand()");
				// The untyped overload is used because the operation returns nothing.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "VerifyAddAgentsByDemand", _paramsInMemory);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByDemand()");
				// Here the single type argument is the body type, matched with a body and verb. In
				// the GET call of GetAgentRepositoryRelationships the single type argument is the
				// response type, with no body.
				ExecuteServiceCall<AddAgentsDemand>(uriTemplate.BindByName(Uri, _params), addAgentsDemand, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		
		/// <summary>
		/// Task-returning form of the demand verification, with the same address, body and POST
		/// verb.
		/// </summary>
		public Task StartVerifyAddAgentsByDemand(AddAgentsDemand addAgentsDemand)
		{
			UriTemplate uriTemplate = new UriTemplate("slave/demand/agents/verify");
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(addAgentsDemand);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByDemand()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "VerifyAddAgentsByDemand", _paramsInMemory);
                // EndMark runs whether the task completes, faults or is cancelled, because the
                // continuation is registered without a condition.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByDemand()");
                var task = StartExecuteServiceCall<AddAgentsDemand>(uriTemplate.BindByName(Uri, _params), addAgentsDemand, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		
		/// <summary>
		/// Verifies an AddAgentsRequest the same way the demand variant verifies an
		/// AddAgentsDemand, but at slave/request/agents/verify and under a different operation
		/// name.
		/// </summary>
		public void VerifyAddAgentsByRequest(AddAgentsRequest addAgentsRequest)
		{
			UriTemplate uriTemplate = new UriTemplate("slave/request/agents/verify");
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(addAgentsRequest);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByRequest()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "VerifyAddAgentsByRequest", _paramsInMemory);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByRequest()");
				// POST with the request object as the body and no typed response.
				ExecuteServiceCall<AddAgentsRequest>(uriTemplate.BindByName(Uri, _params), addAgentsRequest, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		
		/// <summary>
		/// Task-returning form of the request verification; the Task carries no result.
		/// </summary>
		public Task StartVerifyAddAgentsByRequest(AddAgentsRequest addAgentsRequest)
		{
			UriTemplate uriTemplate = new UriTemplate("slave/request/agents/verify");
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(addAgentsRequest);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByRequest()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "VerifyAddAgentsByRequest", _paramsInMemory);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyAddAgentsByRequest()");
                // The address and verb match the synchronous form, so both forms reach one remote
                // operation.
                var task = StartExecuteServiceCall<AddAgentsRequest>(uriTemplate.BindByName(Uri, _params), addAgentsRequest, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		
		/// <summary>
		/// Fetches the agent-to-repository relationships as an
		/// AgentRepositoryRelationshipCollection with no input from the caller.
		/// </summary>
		public AgentRepositoryRelationshipCollection GetAgentRepositoryRelationships()
		{
			UriTemplate uriTemplate = new UriTemplate("slave/cores/agentRepositoryRelationships");
			NameValueCollection _params = new NameValueCollection();
			// The in-memory list stays empty because the operation takes no arguments.
			List<object> _paramsInMemory = new List<object>();
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationships()");
				var retVal = ExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationships", _paramsInMemory);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationships()");
				// GET with no body, so the single type argument names the response type.
				var retVal = ExecuteServiceCall<AgentRepositoryRelationshipCollection>(uriTemplate.BindByName(Uri, _params), "GET");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}

		
		/// <summary>
		/// Task-returning form of the relationship query. The Task result is the same collection
		/// type the blocking call returns.
		/// </summary>
		public Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationships()
		{
			UriTemplate uriTemplate = new UriTemplate("slave/cores/agentRepositoryRelationships");
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationships()");
                var task = StartExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationships", _paramsInMemory);
                // The continuation only logs; it neither reads nor changes the task result.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationships()");
                var task = StartExecuteServiceCall<AgentRepositoryRelationshipCollection>(uriTemplate.BindByName(Uri, _params), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		
		/// <summary>
		/// Fetches relationships for a given core summary. Because coreInfo must travel in the
		/// request body, HTTP uses PUT here instead of GET even though the call reads data.
		/// </summary>
		public AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByCoreInfo(RemoteCoreSummaryInfo coreInfo)
		{
			UriTemplate uriTemplate = new UriTemplate("slave/cores/agentRepositoryRelationshipsByCoreInfo");
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			// coreInfo is the only argument, so the in-memory list holds just that one value.
			_paramsInMemory.Add(coreInfo);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByCoreInfo()");
				var retVal = ExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationshipsByCoreInfo", _paramsInMemory);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByCoreInfo()");
				// The type arguments give the response type first and the body type second. The
				// two types differ here, which fixes the order used by the other two-argument
				// calls.
				var retVal = ExecuteServiceCall<AgentRepositoryRelationshipCollection, RemoteCoreSummaryInfo>(uriTemplate.BindByName(Uri, _params), coreInfo, "PUT");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}

		
		/// <summary>
		/// Task-returning form of the by-core-info query, with the same PUT address and body.
		/// </summary>
		public Task<AgentRepositoryRelationshipCollection> StartGetAgentRepositoryRelationshipsByCoreInfo(RemoteCoreSummaryInfo coreInfo)
		{
			UriTemplate uriTemplate = new UriTemplate("slave/cores/agentRepositoryRelationshipsByCoreInfo");
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			_paramsInMemory.Add(coreInfo);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByCoreInfo()");
                var task = StartExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationshipsByCoreInfo", _paramsInMemory);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByCoreInfo()");
                // The same PUT and body as the synchronous form keep both forms on one remote
                // operation.
                var task = StartExecuteServiceCall<AgentRepositoryRelationshipCollection, RemoteCoreSummaryInfo>(uriTemplate.BindByName(Uri, _params), coreInfo, "PUT");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		
		/// <summary>
		/// Fetches relationships through a separate operation at
		/// agentRepositoryRelationshipsByDemand and takes no arguments. It has no Task-returning
		/// counterpart here.
		/// </summary>
		public AgentRepositoryRelationshipCollection GetAgentRepositoryRelationshipsByDemand()
		{
			UriTemplate uriTemplate = new UriTemplate("slave/cores/agentRepositoryRelationshipsByDemand");
			NameValueCollection _params = new NameValueCollection();
			List<object> _paramsInMemory = new List<object>();
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemand()");
				var retVal = ExecuteInMemoryServiceCall<AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRepositoryRelationshipsByDemand", _paramsInMemory);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRepositoryRelationshipsByDemand()");
				// GET with no body, parallel to the unfiltered relationship query but at its own
				// address.
				var retVal = ExecuteServiceCall<AgentRepositoryRelationshipCollection>(uriTemplate.BindByName(Uri, _params), "GET");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
	}
}

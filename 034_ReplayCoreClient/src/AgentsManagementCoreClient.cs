/*
 * Sends each agents-management operation either to an in-process service dispatch or to an HTTP
 * call against an agents-scoped address, and times each call with a mark on the current
 * WebPerformanceLogger. Each call method follows one shape. It builds a URI template for its route
 * and collects its arguments in parameter order for the in-memory path. It then opens a mark, runs
 * the call, and closes the mark with the same tag. Plain and Start methods choose the path by
 * DoInMemoryCalls, while Cached methods pass a caller-supplied ETag and always go over HTTP. The
 * base address is fixed in the constructor, so every route resolves relative to it.
 */
#region using...

using Replay.Core.Contracts.Agents;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Profiling;
using WCFClientBase;
using System.ServiceModel;

#endregion

namespace Replay.Core.Client
{
	public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
	{
		#region Constructors

        internal AgentsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "agents/"))
		{
            // DoInMemoryCalls is read on every plain and Start call to pick between in-process
            // dispatch and HTTP, so it is set here before any call can run.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		#endregion

        /// <summary>
        /// Hands the base class the agents-scoped address built in the constructor, not the address
        /// originally passed in.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(Uri);
        }


		/// <summary>
		/// The empty template binds to the base address itself, so the HTTP GET targets .../agents/
		/// with no query. The in-memory path gets an empty argument list.
		/// </summary>
		public AgentInfoCollection GetAgents()
		{
			var t = new UriTemplate(string.Empty);
			var parameters = new NameValueCollection();
			List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            // A fresh GUID tag is made only when the current logger is a
            // WebPerformanceLoggerImplementation. The same tag value must reach EndMark below so
            // the start and end marks pair up.
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgents()");
			// In-memory dispatch is addressed by contract name and method name, with arguments
			// given by position in parameterValues. The URI template plays no part on this path.
			if (DoInMemoryCalls)
			{
                var result = ExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgents", parameterValues);
                logger.EndMark(inMemoryCallTag);
                return result;
			}
			// BindByName joins the template to Uri. The template has no variables, so the empty
			// NameValueCollection binds nothing and the result is the base address.
			var retval = ExecuteServiceCall<AgentInfoCollection>(t.BindByName(Uri, parameters), "GET");
            logger.EndMark(inMemoryCallTag);
            return retval;
		}

        /// <summary>
        /// Asynchronous form of GetAgents. Each branch opens its own mark before starting the task,
        /// so the timing spans the whole asynchronous call rather than only its start.
        /// </summary>
        public Task<AgentInfoCollection> StartGetAgents()
        {
            var t = new UriTemplate(string.Empty);
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgents()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgents", parameterValues);
                // ContinueWith with default options runs when the task finishes in any state, so
                // the mark closes on success, fault or cancellation alike.
                task.ContinueWith((completedTask) =>
                    {
                        logger.EndMark(tag);
                    });

                // Returns the original task rather than the continuation, so callers see the
                // service result or exception directly.
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgents()");

                var task = StartExecuteServiceCall<AgentInfoCollection>(t.BindByName(Uri, parameters), "GET");
                task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(tag);
                });

                return task;
            }
        }


        /// <summary>
        /// Goes over HTTP whatever DoInMemoryCalls holds and passes knownETag to the base call,
        /// which yields a CachedResponse instead of a bare collection. It logs under the same label
        /// as GetAgents, so both forms share one timing name.
        /// </summary>
        public CachedResponse<AgentInfoCollection> CachedGetAgents(string knownETag)
        {
            var t = new UriTemplate(string.Empty);
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgents()");
            var cachedResponse = ExecuteServiceCall<AgentInfoCollection>(t.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(inMemoryCallTag);
            return cachedResponse;
        }

        /// <summary>
        /// Asynchronous counterpart of CachedGetAgents. It uses the same HTTP-only route and ETag,
        /// and closes the mark in a continuation as StartGetAgents does.
        /// </summary>
        public Task<CachedResponse<AgentInfoCollection>> StartCachedGetAgents(string knownETag)
        {
            var t = new UriTemplate(string.Empty);
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgents()");
            var task = StartExecuteServiceCall<AgentInfoCollection>(t.BindByName(Uri, parameters), "GET", knownETag);
            // Runs after the task completes in any state, so a failed conditional request still
            // ends its mark.
            task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(inMemoryCallTag);
                });

            return task;
        }


		/// <summary>
		/// Fetches info for the given ids. Over HTTP the ids travel as the body of a POST to
		/// .../agents/agentInfos, not in the URI.
		/// </summary>
		public AgentInfoCollection GetAgentInfos(AgentIdsCollection agentIds)
		{
			var t = new UriTemplate("agentInfos");
			var parameters = new NameValueCollection();
			// parameterValues lists arguments in parameter order, and agentIds is the only one.
			List<object> parameterValues = new List<object> { 
				agentIds
			};
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfos()");
			if (DoInMemoryCalls)
			{
                var result = ExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentInfos", parameterValues);
                logger.EndMark(inMemoryCallTag);
                return result;
			}
			// The type arguments are the response type and then the body type: an
			// AgentInfoCollection comes back and the AgentIdsCollection is sent.
			var retval = ExecuteServiceCall<AgentInfoCollection, AgentIdsCollection>(t.BindByName(Uri, parameters), agentIds, "POST");
            logger.EndMark(inMemoryCallTag);
            return retval;
		}

        /// <summary>
        /// Asynchronous form of GetAgentInfos. Only the HTTP branch sends agentIds as a body, while
        /// the in-memory branch passes it through parameterValues.
        /// </summary>
        public Task<AgentInfoCollection> StartGetAgentInfos(AgentIdsCollection agentIds)
        {
            var t = new UriTemplate("agentInfos");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { 
				agentIds
			};
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfos()");

                var task = StartExecuteInMemoryServiceCall<AgentInfoCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentInfos", parameterValues);
                task.ContinueWith((completedTask) =>
                    {
                        logger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentInfos()");

                var task = StartExecuteServiceCall<AgentInfoCollection, AgentIdsCollection>(t.BindByName(Uri, parameters), agentIds, "POST");
                task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(tag);
                });

                return task;
            }
        }


		/// <summary>
		/// Returns the agent count as an int. The type argument on both paths fixes the result
		/// type, so a change to the count type must be made in both calls.
		/// </summary>
		public int GetAgentsCount()
		{
			var t = new UriTemplate("count");
			var parameters = new NameValueCollection();
			List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsCount()");
			if (DoInMemoryCalls)
			{
                var result = ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentsCount", parameterValues);
                logger.EndMark(inMemoryCallTag);
                return result;
			}
			var retval = ExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET");
            logger.EndMark(inMemoryCallTag);
            return retval;
		}

        /// <summary>
        /// Asynchronous count using the same branch-and-continuation pattern as StartGetAgents,
        /// with int as the task result.
        /// </summary>
        public Task<int> StartGetAgentsCount()
        {
            var t = new UriTemplate("count");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsCount()");

                var task = StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentsCount", parameterValues);
                task.ContinueWith((completedTask) =>
                    {
                        logger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsCount()");

                var task = StartExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET");
                task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(tag);
                });

                return task;
            }
        }


        /// <summary>
        /// ETag-aware count over HTTP only. knownETag is handed unchanged to the base call, and the
        /// mark shares the label of GetAgentsCount.
        /// </summary>
        public CachedResponse<int> CachedGetAgentsCount(string knownETag)
        {
            var t = new UriTemplate("count");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsCount()");
            var cachedResponse = ExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(inMemoryCallTag);
            return cachedResponse;
        }

        /// <summary>
        /// Asynchronous ETag-aware count. The mark opens before the request starts and closes in a
        /// continuation once the task ends.
        /// </summary>
        public Task<CachedResponse<int>> StartCachedGetAgentsCount(string knownETag)
        {
            var t = new UriTemplate("count");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentsCount()");
            var task = StartExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(inMemoryCallTag);
                });

            return task;
        }


		/// <summary>
		/// Count filtered by criteria. Over HTTP the filter is posted as the body to
		/// protectedAgentsCount, and for in-memory dispatch it is the single positional argument.
		/// </summary>
		public int GetProtectedAgentsCount(AgentInfoFilter filterCriteria)
		{
			var t = new UriTemplate("protectedAgentsCount");
			var parameters = new NameValueCollection();
			List<object> parameterValues = new List<object> { 
				filterCriteria
			};
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsCount()");
			if (DoInMemoryCalls)
			{
                var result = ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsCount", parameterValues);
                logger.EndMark(inMemoryCallTag);
                return result;
			}
			// The response type is int and the body type is AgentInfoFilter, so the filter is sent
			// and only the count comes back.
			var retval = ExecuteServiceCall<int, AgentInfoFilter>(t.BindByName(Uri, parameters), filterCriteria, "POST");
            logger.EndMark(inMemoryCallTag);
            return retval;
		}

        /// <summary>
        /// Asynchronous filtered count. As in StartGetAgentInfos, only the HTTP branch sends
        /// filterCriteria as a body.
        /// </summary>
        public Task<int> StartGetProtectedAgentsCount(AgentInfoFilter filterCriteria)
        {
            var t = new UriTemplate("protectedAgentsCount");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { 
				filterCriteria
			};
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsCount()");

                var task = StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetProtectedAgentsCount", parameterValues);
                task.ContinueWith((completedTask) =>
                    {
                        logger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetProtectedAgentsCount()");

                // Same POST route and body as the synchronous call; the continuation below closes
                // this branch's own tag.
                var task = StartExecuteServiceCall<int, AgentInfoFilter>(t.BindByName(Uri, parameters), filterCriteria, "POST");
                task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(tag);
                });

                return task;
            }
        }


		/// <summary>
		/// Replicated-agent count by GET on replicatedAgentsCount. It takes no arguments, so
		/// parameterValues stays empty on the in-memory path.
		/// </summary>
		public int GetReplicatedAgentsCount()
		{
			var t = new UriTemplate("replicatedAgentsCount");
			var parameters = new NameValueCollection();
			List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsCount()");
			if (DoInMemoryCalls)
			{
                var result = ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgentsCount", parameterValues);
                logger.EndMark(inMemoryCallTag);
                return result;
			}
			var retval = ExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET");
            logger.EndMark(inMemoryCallTag);
            return retval;
		}

        /// <summary>
        /// Asynchronous replicated count. Each branch fetches the logger and makes its tag, so
        /// exactly one mark is opened per call.
        /// </summary>
        public Task<int> StartGetReplicatedAgentsCount()
        {
            var t = new UriTemplate("replicatedAgentsCount");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsCount()");

                var task = StartExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetReplicatedAgentsCount", parameterValues);
                task.ContinueWith((completedTask) =>
                    {
                        logger.EndMark(tag);
                    });

                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsCount()");

                var task = StartExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET");
                task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(tag);
                });

                return task;
            }
        }


        /// <summary>
        /// HTTP-only ETag form of GetReplicatedAgentsCount, logged under the same label as the
        /// plain call.
        /// </summary>
        public CachedResponse<int> CachedGetReplicatedAgentsCount(string knownETag)
        {
            var t = new UriTemplate("replicatedAgentsCount");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsCount()");
            var cachedResponse = ExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET", knownETag);
            logger.EndMark(inMemoryCallTag);
            return cachedResponse;
        }

        /// <summary>
        /// Asynchronous ETag form. The task returned is the base call's, so its result or fault
        /// reaches the caller directly.
        /// </summary>
        public Task<CachedResponse<int>> StartCachedGetReplicatedAgentsCount(string knownETag)
        {
            var t = new UriTemplate("replicatedAgentsCount");
            var parameters = new NameValueCollection();
            List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetReplicatedAgentsCount()");
            var task = StartExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith((completedTask) =>
                {
                    logger.EndMark(inMemoryCallTag);
                });

            return task;
        }


		/// <summary>
		/// Counts agents by GET on rpOnlyAgentsCount. The route differs from the operation name, so
		/// the template string and the in-memory method name have to be changed separately.
		/// </summary>
		public int GetRecoveryPointsOnlyAgentsCount()
		{
			// Binds to .../agents/rpOnlyAgentsCount under the base address.
			var t = new UriTemplate("rpOnlyAgentsCount");
			var parameters = new NameValueCollection();
			List<object> parameterValues = new List<object> { };
            var logger = WebPerformanceLogger.Current;
            var inMemoryCallTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(inMemoryCallTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetRecoveryPointsOnlyAgentsCount()");
			if (DoInMemoryCalls)
			{
                var result = ExecuteInMemoryServiceCall<int>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetRecoveryPointsOnlyAgentsCount", parameterValues);
                logger.EndMark(inMemoryCallTag);
                return result;
			}
			// HTTP path taken when DoInMemoryCalls is false. The mark closes after the base call
			// returns its int.
			var retval = ExecuteServiceCall<int>(t.BindByName(Uri, parameters), "GET");
            logger.EndMark(inMemoryCallTag);
            return retval;
		}
	}
}

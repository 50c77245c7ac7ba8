/*
 * Sends replication queries, and one agent delete, to a remote Core. Each operation comes as a
 * blocking method and a task-returning Start method, and each read also has entity-tag variants.
 * Every method builds a relative URI template plus two argument sets: a named collection that
 * fills the template for HTTP, and a positional list that the in-memory route passes along with
 * the contract interface and operation name. The inherited DoInMemoryCalls flag picks the route in
 * the plain and Start methods, while the Cached methods always use HTTP. Each call is bracketed by
 * a StartMark and EndMark pair on the current WebPerformanceLogger, keyed by a mark id created for
 * that call.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using Replay.Core.Contracts.Replication;
    using Replay.Core.Contracts.Repositories;
    using WCFClientBase;
    using Replay.Profiling;
    using System.Threading.Tasks;
    using Microsoft.Http;
    using System.Collections.Specialized;
    using System.ServiceModel.Web;

    /// <summary>
    /// Client for the Core replication communication service.
    /// </summary>
    public partial class ReplicationCommunicationCoreClient : ClientBase, IReplicationCommunicationCoreClient 
    {
		
		#region Synchronous GetReplicatedAgentsStorageUsage methods

	    /// <summary>
        /// Invokes the <see cref="IReplicationCommunication.GetReplicatedAgentsStorageUsage"/> method on the remote server.
        /// </summary>
        /// <returns>The result of the service call.</returns>
        public AgentStorageUsageSummaryCollection GetReplicatedAgentsStorageUsage()
        {
            // The path is relative. BindByName later joins it to the inherited base Uri, so with
            // no template variables the bound address is that base followed by slave/agents.
            UriTemplate template = new UriTemplate("slave/agents");
            // Both argument sets stay empty because the operation takes no input; DeleteAgent and
            // GetAgentRecoveryPoints show how they are filled when an argument exists.
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
                        
            // The logger is read from WebPerformanceLogger.Current once and kept in a local, so
            // StartMark and EndMark go to the same instance even if Current changes during the
            // call.
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            // The mark id is a fresh GUID string only when the current logger is the concrete
            // WebPerformanceLoggerImplementation; any other logger is given String.Empty, so only
            // that implementation receives ids that tell concurrent calls apart.
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // The mark is opened before the route is chosen, so both branches below must close it
            // with this same id.
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsStorageUsage()");            

	        // When DoInMemoryCalls is set, the call is dispatched by contract interface name and
	        // operation name with the positional list, and no URI is bound at all.
	        if(DoInMemoryCalls)
	        {
                // The operation name passed here matches the one in the mark label above, so both
                // routes are logged under the same contract operation.
                AgentStorageUsageSummaryCollection result = ExecuteInMemoryServiceCall<AgentStorageUsageSummaryCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetReplicatedAgentsStorageUsage", parameters);
                // EndMark runs after the result is in hand and before returning, so the measured
                // span covers the whole in-memory call.
                logger.EndMark(markId);
	            return result;
	        }                        

            // HTTP route: BindByName substitutes the named values into the template relative to
            // the base Uri, and the resulting address is requested with GET, with the reply
            // returned as the generic type argument.
            AgentStorageUsageSummaryCollection httpResult = ExecuteServiceCall<AgentStorageUsageSummaryCollection>(template.BindByName(Uri, templateParameters), "GET");            

            // The mark closes only after the HTTP reply has been received, so network time is
            // included in the span.
            logger.EndMark(markId);
            return httpResult;
        }

		/// <summary>
        /// Invokes the <see cref="IReplicationCommunication.GetReplicatedAgentsStorageUsage"/> method on the remote server.
        /// </summary>
        /// <returns>The result of the service call.</returns>
        public Task<AgentStorageUsageSummaryCollection> StartGetReplicatedAgentsStorageUsage()
        {
            // The template and argument sets are built before the branch so both routes share
            // them, exactly as in the blocking method.
            UriTemplate template = new UriTemplate("slave/agents");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
                        
            if(DoInMemoryCalls)
	        {
                // Here the logger and mark id are created inside each branch rather than once
                // before it; each branch ends up with one mark per call, as in the blocking form.
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsStorageUsage()");            

                // Starts the in-memory call and gets back a task; the caller receives this same
                // task rather than the continuation, so its result or exception reaches the caller
                // unchanged.
                Task<AgentStorageUsageSummaryCollection> initialTask = StartExecuteInMemoryServiceCall<AgentStorageUsageSummaryCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetReplicatedAgentsStorageUsage", parameters);

                // ContinueWith without options runs whether the task succeeds, faults or is
                // cancelled, so the mark is closed on every outcome. Because the continuation
                // itself is not returned, a caller awaiting the task may resume before EndMark has
                // run.
                initialTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });


                return initialTask;
	        }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsStorageUsage()");            

                // The template is bound here, before the task is created, so a binding problem is
                // thrown from this method rather than carried inside the returned task.
                Task<AgentStorageUsageSummaryCollection> httpTask = StartExecuteServiceCall<AgentStorageUsageSummaryCollection>(template.BindByName(Uri, templateParameters), "GET");
                
                // Same closing pattern as the in-memory branch: EndMark runs on any completion and
                // the original task is returned.
                httpTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });

                return httpTask;
            }
            
        }
        
        #endregion		
		#region Cached asynchronous GetReplicatedAgentsStorageUsage methods

        /// <summary>
		/// Invokes the <see cref="IReplicationCommunication.GetReplicatedAgentsStorageUsage"/> method on the remote server.
		/// </summary>
		/// <param name="knownETag">Entity tag of the object we are already holding locally. Will cause the remote call to return if the resource has not been changed remotely.</param>
        /// <returns>The result of the service call.</returns>
        public CachedResponse<AgentStorageUsageSummaryCollection> CachedGetReplicatedAgentsStorageUsage(string knownETag)
        {
            // The cached variants have no in-memory branch; they always bind the URI and go over
            // HTTP, and the entity tag is handed only to the HTTP helper.
            UriTemplate template = new UriTemplate("slave/agents");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();                        

            // The mark label is the same as in the non-cached methods, so cached and uncached
            // calls to this operation are timed under one name.
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsStorageUsage()");            

            // This overload takes knownETag as a third argument and returns the outcome wrapped in
            // CachedResponse rather than as the bare collection.
            CachedResponse<AgentStorageUsageSummaryCollection> result = ExecuteServiceCall<AgentStorageUsageSummaryCollection>(template.BindByName(Uri, templateParameters), "GET", knownETag);
            
            // EndMark follows the completed call, so the span includes the conditional request
            // whatever its outcome.
            logger.EndMark(markId);
            return result;
        }		

		/// <summary>
		/// Starts a call to <see cref="IReplicationCommunication.GetReplicatedAgentsStorageUsage"/>.
		/// </summary>
		/// <param name="knownETag">Entity tag of the object we are already holding locally. Will cause the remote call to return if the resource has not been changed remotely.</param>		
        /// <returns>The task managing the service call execution.</returns>
        public Task<CachedResponse<AgentStorageUsageSummaryCollection>> StartCachedGetReplicatedAgentsStorageUsage(string knownETag)
        {
            // Same relative path as the other storage-usage methods, so the conditional request
            // targets the resource that GetReplicatedAgentsStorageUsage reads.
            UriTemplate template = new UriTemplate("slave/agents");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // The mark is opened before the task starts, so the span includes the task's whole run
            // and not just its creation.
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsStorageUsage()");            

            // The entity tag goes into the started task unchanged; the task's result is the
            // CachedResponse wrapper.
            Task<CachedResponse<AgentStorageUsageSummaryCollection>> initialTask = StartExecuteServiceCall<AgentStorageUsageSummaryCollection>(template.BindByName(Uri, templateParameters), "GET", knownETag);

            // EndMark is attached as a continuation, so the mark closes on success, fault or
            // cancellation alike, and the original task is returned to the caller.
            initialTask.ContinueWith(t =>
            {
                logger.EndMark(markId);
                return;
            });

            return initialTask;            
        }
        
        #endregion		
		#region Synchronous GetRepositories methods

	    /// <summary>
        /// Invokes the <see cref="IReplicationCommunication.GetRepositories"/> method on the remote server.
        /// </summary>
        /// <returns>The result of the service call.</returns>
        public RepositoryInfoCollection GetRepositories()
        {
            // Same shape as GetReplicatedAgentsStorageUsage; only the path, operation name and
            // result type differ. A change to the routing or timing pattern has to be repeated in
            // every method of this class.
            UriTemplate template = new UriTemplate("slave/repositories");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
                        
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositories()");            

	        if(DoInMemoryCalls)
	        {
                // Dispatch is by interface and operation name strings, so these literals must
                // match the contract member exactly for the in-memory route to find it.
                RepositoryInfoCollection result = ExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetRepositories", parameters);
                logger.EndMark(markId);
	            return result;
	        }                        

            // GET on slave/repositories with no template variables; the reply comes back as a
            // RepositoryInfoCollection.
            RepositoryInfoCollection httpResult = ExecuteServiceCall<RepositoryInfoCollection>(template.BindByName(Uri, templateParameters), "GET");            

            logger.EndMark(markId);
            return httpResult;
        }

		/// <summary>
        /// Invokes the <see cref="IReplicationCommunication.GetRepositories"/> method on the remote server.
        /// </summary>
        /// <returns>The result of the service call.</returns>
        public Task<RepositoryInfoCollection> StartGetRepositories()
        {
            UriTemplate template = new UriTemplate("slave/repositories");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
                        
            // The flag is read once when the task is started, so the route is fixed for this call
            // even if DoInMemoryCalls changes before the task completes.
            if(DoInMemoryCalls)
	        {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositories()");            

                // The returned task is the one handed back to the caller; the continuation below
                // is only for timing.
                Task<RepositoryInfoCollection> initialTask = StartExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetRepositories", parameters);

                // The continuation closes the mark on any completion; it is not returned, so
                // awaiting callers do not wait for it.
                initialTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });


                return initialTask;
	        }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositories()");            

                // Binding happens synchronously here, as in the other Start methods, before the
                // HTTP task is created.
                Task<RepositoryInfoCollection> httpTask = StartExecuteServiceCall<RepositoryInfoCollection>(template.BindByName(Uri, templateParameters), "GET");
                
                httpTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });

                return httpTask;
            }
            
        }
        
        #endregion		
		#region Cached asynchronous GetRepositories methods

        /// <summary>
		/// Invokes the <see cref="IReplicationCommunication.GetRepositories"/> method on the remote server.
		/// </summary>
		/// <param name="knownETag">Entity tag of the object we are already holding locally. Will cause the remote call to return if the resource has not been changed remotely.</param>
        /// <returns>The result of the service call.</returns>
        public CachedResponse<RepositoryInfoCollection> CachedGetRepositories(string knownETag)
        {
            // The cached repository read shares the plain method's path, so an entity tag obtained
            // for slave/repositories applies to this request.
            UriTemplate template = new UriTemplate("slave/repositories");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();                        

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositories()");            

            // knownETag is passed through to the HTTP helper and the result stays wrapped in
            // CachedResponse.
            CachedResponse<RepositoryInfoCollection> result = ExecuteServiceCall<RepositoryInfoCollection>(template.BindByName(Uri, templateParameters), "GET", knownETag);
            
            logger.EndMark(markId);
            return result;
        }		

		/// <summary>
		/// Starts a call to <see cref="IReplicationCommunication.GetRepositories"/>.
		/// </summary>
		/// <param name="knownETag">Entity tag of the object we are already holding locally. Will cause the remote call to return if the resource has not been changed remotely.</param>		
        /// <returns>The task managing the service call execution.</returns>
        public Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetRepositories(string knownETag)
        {
            UriTemplate template = new UriTemplate("slave/repositories");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositories()");            

            // The task carries the CachedResponse wrapper; EndMark is chained to it below and the
            // original task is returned.
            Task<CachedResponse<RepositoryInfoCollection>> initialTask = StartExecuteServiceCall<RepositoryInfoCollection>(template.BindByName(Uri, templateParameters), "GET", knownETag);

            initialTask.ContinueWith(t =>
            {
                logger.EndMark(markId);
                return;
            });

            return initialTask;            
        }
        
        #endregion		
		#region Synchronous DeleteAgent methods

	    /// <summary>
        /// Invokes the <see cref="IReplicationCommunication.DeleteAgent"/> method on the remote server.
        /// </summary><param name="agentId">Request data of type <see cref="string" />.</param>

        public void DeleteAgent(string agentId)
        {
            // The {agentId} variable needs a matching entry in the named collection for BindByName
            // to fill that path segment.
            UriTemplate template = new UriTemplate("slave/agents/{agentId}");
            var templateParameters = new NameValueCollection();
            // The value is run through ParameterEncoder.Encode before binding, so the path is
            // built from the encoded form: for an id whose encoding is E the address ends in
            // slave/agents/E. The positional list below gets the raw agentId instead, so the two
            // routes see the id in different forms.
            templateParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
                        // The in-memory dispatcher receives arguments by position, and agentId is
                        // the only one.
                        parameters.Add(agentId);

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // The mark is opened before the branch, so both the in-memory and the HTTP delete are
            // timed.
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DeleteAgent()");            

	        if(DoInMemoryCalls)
	        {
                // The non-generic overload is used because the operation returns nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "DeleteAgent", parameters);
                logger.EndMark(markId);
                
	            // Returning here keeps the HTTP delete below from also being sent.
	            return ;
	        }
	        
                        // The request uses the DELETE verb on the bound agent path, and nothing is
                        // returned to the caller.
                        ExecuteServiceCall(template.BindByName(Uri, templateParameters), "DELETE");
            logger.EndMark(markId);
        }

		/// <summary>
        /// Invokes the <see cref="IReplicationCommunication.DeleteAgent"/> method on the remote server.
        /// </summary>
        /// <param name="agentId">Request data of type <see cref="string" />.</param><returns>The result of the service call.</returns>
        public Task StartDeleteAgent(string agentId)
        {
            UriTemplate template = new UriTemplate("slave/agents/{agentId}");
            var templateParameters = new NameValueCollection();
            // Same split as DeleteAgent: the encoded id fills the path, while the raw id goes into
            // the positional list.
            templateParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
                        parameters.Add(agentId);
                        
            if(DoInMemoryCalls)
	        {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DeleteAgent()");            

                // The non-generic Task carries only completion or failure; callers observe the
                // outcome of the delete through it.
                Task initialTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "DeleteAgent", parameters);

                // The mark is closed on any completion of the delete, and the original task, not
                // this continuation, is returned.
                initialTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });


                return initialTask;
	        }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.DeleteAgent()");            

                // The template is bound before the task exists, so a bad agentId that breaks
                // binding surfaces from this call rather than from the returned task.
                Task httpTask = StartExecuteServiceCall(template.BindByName(Uri, templateParameters), "DELETE");
                
                // As in the in-memory branch, EndMark runs on success, fault or cancellation.
                httpTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });

                return httpTask;
            }            
        }
        
        #endregion		
		#region Synchronous GetReplicatedAgentsRecoveryPointsInfo methods

	    /// <summary>
        /// Invokes the <see cref="IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo"/> method on the remote server.
        /// </summary>
        /// <returns>The result of the service call.</returns>
        public RemoteAgentRecoveryPointsInfoCollection GetReplicatedAgentsRecoveryPointsInfo()
        {
            // This route has a different base segment, slave/replicatedagents/rpsinfo, with no
            // template variables, so both argument sets stay empty.
            UriTemplate template = new UriTemplate("slave/replicatedagents/rpsinfo");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
                        
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo()");            

	        if(DoInMemoryCalls)
	        {
                // Same dispatch pattern: the contract interface name, operation name and empty
                // positional list select the in-memory handler.
                RemoteAgentRecoveryPointsInfoCollection result = ExecuteInMemoryServiceCall<RemoteAgentRecoveryPointsInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetReplicatedAgentsRecoveryPointsInfo", parameters);
                logger.EndMark(markId);
	            return result;
	        }                        

            // GET on the rpsinfo path; the reply comes back as a
            // RemoteAgentRecoveryPointsInfoCollection.
            RemoteAgentRecoveryPointsInfoCollection httpResult = ExecuteServiceCall<RemoteAgentRecoveryPointsInfoCollection>(template.BindByName(Uri, templateParameters), "GET");            

            logger.EndMark(markId);
            return httpResult;
        }

		/// <summary>
        /// Invokes the <see cref="IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo"/> method on the remote server.
        /// </summary>
        /// <returns>The result of the service call.</returns>
        public Task<RemoteAgentRecoveryPointsInfoCollection> StartGetReplicatedAgentsRecoveryPointsInfo()
        {
            UriTemplate template = new UriTemplate("slave/replicatedagents/rpsinfo");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
                        
            if(DoInMemoryCalls)
	        {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo()");            

                // The in-memory task is returned as is, so the caller sees its result or exception
                // directly.
                Task<RemoteAgentRecoveryPointsInfoCollection> initialTask = StartExecuteInMemoryServiceCall<RemoteAgentRecoveryPointsInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetReplicatedAgentsRecoveryPointsInfo", parameters);

                // EndMark is chained to the task and runs whatever its outcome; the caller may
                // resume before it has run.
                initialTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });


                return initialTask;
	        }
            else
            {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo()");            

                // The template is bound synchronously before the HTTP task starts, as in every
                // Start method here.
                Task<RemoteAgentRecoveryPointsInfoCollection> httpTask = StartExecuteServiceCall<RemoteAgentRecoveryPointsInfoCollection>(template.BindByName(Uri, templateParameters), "GET");
                
                httpTask.ContinueWith(t => 
                {
                    logger.EndMark(markId);
                    return;
                });

                return httpTask;
            }
            
        }
        
        #endregion		
		#region Cached asynchronous GetReplicatedAgentsRecoveryPointsInfo methods

        /// <summary>
		/// Invokes the <see cref="IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo"/> method on the remote server.
		/// </summary>
		/// <param name="knownETag">Entity tag of the object we are already holding locally. Will cause the remote call to return if the resource has not been changed remotely.</param>
        /// <returns>The result of the service call.</returns>
        public CachedResponse<RemoteAgentRecoveryPointsInfoCollection> CachedGetReplicatedAgentsRecoveryPointsInfo(string knownETag)
        {
            // The cached variant always goes over HTTP; there is no in-memory route even when
            // DoInMemoryCalls is set.
            UriTemplate template = new UriTemplate("slave/replicatedagents/rpsinfo");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();                        

            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo()");            

            // The entity tag is the third argument, and the result comes back inside
            // CachedResponse instead of as the bare collection.
            CachedResponse<RemoteAgentRecoveryPointsInfoCollection> result = ExecuteServiceCall<RemoteAgentRecoveryPointsInfoCollection>(template.BindByName(Uri, templateParameters), "GET", knownETag);
            
            logger.EndMark(markId);
            return result;
        }		

		/// <summary>
		/// Starts a call to <see cref="IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo"/>.
		/// </summary>
		/// <param name="knownETag">Entity tag of the object we are already holding locally. Will cause the remote call to return if the resource has not been changed remotely.</param>		
        /// <returns>The task managing the service call execution.</returns>
        public Task<CachedResponse<RemoteAgentRecoveryPointsInfoCollection>> StartCachedGetReplicatedAgentsRecoveryPointsInfo(string knownETag)
        {
            UriTemplate template = new UriTemplate("slave/replicatedagents/rpsinfo");
            var templateParameters = new NameValueCollection();
            List<object> parameters = new List<object>();
            
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetReplicatedAgentsRecoveryPointsInfo()");            

            // The returned task yields the CachedResponse wrapper; timing is closed by the
            // continuation below.
            Task<CachedResponse<RemoteAgentRecoveryPointsInfoCollection>> initialTask = StartExecuteServiceCall<RemoteAgentRecoveryPointsInfoCollection>(template.BindByName(Uri, templateParameters), "GET", knownETag);

            initialTask.ContinueWith(t =>
            {
                logger.EndMark(markId);
                return;
            });

            return initialTask;            
        }
        
        #endregion		
		#region Synchronous GetAgentRecoveryPoints methods

	    /// <summary>
        /// Invokes the <see cref="IReplicationCommunication.GetAgentRecoveryPoints"/> method on the remote server.
        /// </summary><param name="agentId">Request data of type <see cref="string" />.</param>
        /// <returns>The result of the service call.</returns>
        public Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection GetAgentRecoveryPoints(string agentId)
        {
            // Two-level path: the encoded agent id sits between slave/agents and rps, so for an id
            // whose encoding is E the bound path ends in slave/agents/E/rps.
            UriTemplate template = new UriTemplate("slave/agents/{agentId}/rps");
            var templateParameters = new NameValueCollection();
            // The encoded value fills the template, while the raw id is added to the positional
            // list below for the in-memory route.
            templateParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parameters = new List<object>();
                        // agentId is the single positional argument the in-memory dispatcher hands
                        // to GetAgentRecoveryPoints.
                        parameters.Add(agentId);
                        
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            string markId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            logger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetAgentRecoveryPoints()");            

	        if(DoInMemoryCalls)
	        {
                // The result type is fully qualified because it lives in the RecoveryPoints
                // contracts namespace, which is not imported here.
                Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationCommunication", "GetAgentRecoveryPoints", parameters);
                logger.EndMark(markId);
	            return result;
	        }                        

            // GET on the agent's rps path; the reply comes back as a
            // RecoveryPointSummaryInfoCollection.
            Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection httpResult = ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RecoveryPointSummaryInfoCollection>(template.BindByName(Uri, templateParameters), "GET");            

            // The mark closes after the reply arrives, matching the in-memory branch above.
            logger.EndMark(markId);
            return httpResult;
        }
        
        #endregion		        
    }
}

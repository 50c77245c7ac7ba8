namespace Replay.Core.Client
{
	public partial class ReplicationManagementCoreClient : WCFClientBase.ClientBase, IReplicationManagementCoreClient
	{
		/// <summary>
		/// Starts the agent-settings update and returns the call's own task, not the continuation,
		/// so awaiting it does not wait for EndMark and a fault surfaces to the caller unchanged.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationSettings(string agentId, Replay.Core.Contracts.Replication.AgentReplicationSettings replicationSettings) {
			// The placeholder name here must match the key added to queryString, because
			// BindByName looks up every template variable by name.
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			// The value is encoded before binding and keyed by the placeholder name. The in-memory
			// branch gets the raw agentId from objectstobepassed instead.
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			// The in-memory call matches these values to the service method's parameters by
			// position, so they must keep the order agentId, replicationSettings.
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(agentId);
			objectstobepassed.Add(replicationSettings);
			if ((base.DoInMemoryCalls == true)) {
				// Current is read once into a local, and the continuation closes over that local,
				// so EndMark goes to the same logger that got StartMark even if Current has
				// changed by the time the task finishes.
				Replay.Profiling.WebPerformanceLogger performanceLogger_1 = Replay.Profiling.WebPerformanceLogger.Current;
				// A fresh GUID is used as the mark ID only when the logger is a
				// WebPerformanceLoggerImplementation; any other logger gets string.Empty.
				string markID_1 = ((performanceLogger_1 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				// The label is the contract method name, so in-memory and HTTP timings of the same
				// operation share one label.
				performanceLogger_1.StartMark(markID_1, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationSettings()");
				System.Threading.Tasks.Task taskTag = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationSettings", objectstobepassed);
				// ContinueWith with no options runs after success, fault or cancellation alike, so
				// the mark is always closed once the task ends.
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_1.EndMark(markID_1);
				})));
				return taskTag;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_2 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_2 = ((performanceLogger_2 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_2.StartMark(markID_2, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationSettings()");
				// Over HTTP the settings are sent as the PUT body. Only agentId goes into the URI.
				System.Threading.Tasks.Task taskTag = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), replicationSettings, "PUT");
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_2.EndMark(markID_2);
				})));
				return taskTag;
			}
		}
		
		/// <summary>
		/// Blocking read of one agent's replication settings, either in-process or with an HTTP GET
		/// on agents/{agentId}.
		/// </summary>
		public Replay.Core.Contracts.Replication.AgentReplicationSettings GetAgentReplicationSettings(string agentId) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(agentId);
			// With DoInMemoryCalls set, the contract is invoked by interface and method name, and
			// the URI template is not used.
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_3 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_3 = ((performanceLogger_3 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_3.StartMark(markID_3, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				Replay.Core.Contracts.Replication.AgentReplicationSettings result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentReplicationSettings", objectstobepassed);
				performanceLogger_3.EndMark(markID_3);
				return result;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_4 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_4 = ((performanceLogger_4 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_4.StartMark(markID_4, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				Replay.Core.Contracts.Replication.AgentReplicationSettings result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				performanceLogger_4.EndMark(markID_4);
				return result;
			}
		}
		
		/// <summary>
		/// Task form of GetAgentReplicationSettings. The returned task is the call's task, and the
		/// profiler mark is closed by a continuation that is not awaited.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> StartGetAgentReplicationSettings(string agentId) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(agentId);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_5 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_5 = ((performanceLogger_5 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_5.StartMark(markID_5, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> taskTag = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentReplicationSettings", objectstobepassed);
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> t) => {
					performanceLogger_5.EndMark(markID_5);
				})));
				return taskTag;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_6 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_6 = ((performanceLogger_6 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_6.StartMark(markID_6, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> taskTag = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> t) => {
					performanceLogger_6.EndMark(markID_6);
				})));
				return taskTag;
			}
		}
		
		/// <summary>
		/// Conditional GET: knownETag goes to the base call along with the URI, and the result
		/// comes back wrapped in CachedResponse.
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings> CachedGetAgentReplicationSettings(string agentId, string knownETag) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(agentId);
			// Unlike the uncached forms, this one has no DoInMemoryCalls branch and always goes
			// over HTTP.
			Replay.Profiling.WebPerformanceLogger performanceLogger_7 = Replay.Profiling.WebPerformanceLogger.Current;
			string markID_7 = ((performanceLogger_7 is Replay.Profiling.WebPerformanceLoggerImplementation)
						? System.Guid.NewGuid().ToString()
						: string.Empty);
			// It uses the same label as the plain GetAgentReplicationSettings, so cached and
			// uncached reads are timed under one name.
			performanceLogger_7.StartMark(markID_7, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
			WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings> result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET", knownETag);
			performanceLogger_7.EndMark(markID_7);
			return result;
		}
		
		/// <summary>
		/// Task form of the conditional GET. It always goes over HTTP, whatever DoInMemoryCalls is
		/// set to.
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>> StartCachedGetAgentReplicationSettings(string agentId, string knownETag) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(agentId);
			Replay.Profiling.WebPerformanceLogger performanceLogger_8 = Replay.Profiling.WebPerformanceLogger.Current;
			string markID_8 = ((performanceLogger_8 is Replay.Profiling.WebPerformanceLoggerImplementation)
						? System.Guid.NewGuid().ToString()
						: string.Empty);
			performanceLogger_8.StartMark(markID_8, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
			// The type argument is the payload type, while the task result is the CachedResponse
			// wrapper around it.
			System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>> taskTag = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET", knownETag);
			taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>>>)((System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>> t) => {
				performanceLogger_8.EndMark(markID_8);
			})));
			return taskTag;
		}
		
		/// <summary>
		/// The synchronous calls below run StartMark, the call and EndMark in sequence with no
		/// try/finally, so EndMark runs only when the call returns without throwing.
		/// </summary>
		public void SetAgentReplicationPauseConfiguration(string slaveCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			// Both placeholders need matching keys in queryString. If either key is missing,
			// BindByName cannot fill the template.
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/{slaveCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			// Positional order slaveCoreId, agentId, pauseConfiguration must match the contract
			// method's parameter list for the in-memory call.
			objectstobepassed.Add(slaveCoreId);
			objectstobepassed.Add(agentId);
			objectstobepassed.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_9 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_9 = ((performanceLogger_9 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_9.StartMark(markID_9, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfiguration", objectstobepassed);
				performanceLogger_9.EndMark(markID_9);
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_10 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_10 = ((performanceLogger_10 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_10.StartMark(markID_10, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				// The pause configuration goes as the POST body, and both identifiers go in the
				// path.
				base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				performanceLogger_10.EndMark(markID_10);
			}
		}
		
		/// <summary>
		/// Task form of SetAgentReplicationPauseConfiguration. The mark is closed by a continuation
		/// once the task ends in any state.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationPauseConfiguration(string slaveCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/{slaveCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(slaveCoreId);
			objectstobepassed.Add(agentId);
			objectstobepassed.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_11 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_11 = ((performanceLogger_11 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_11.StartMark(markID_11, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				System.Threading.Tasks.Task taskTag = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfiguration", objectstobepassed);
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_11.EndMark(markID_11);
				})));
				return taskTag;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_12 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_12 = ((performanceLogger_12 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_12.StartMark(markID_12, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				System.Threading.Tasks.Task taskTag = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_12.EndMark(markID_12);
				})));
				return taskTag;
			}
		}
		
		/// <summary>
		/// Sets one agent's pause schedule toward target servers with no server ID in the path; the
		/// template is slaves/agents/{agentId}.
		/// </summary>
		public void SetAgentReplicationPauseConfigurationForSlaveCores(string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			// Only two positional values are passed here, agentId then pauseConfiguration, to
			// match this contract method.
			objectstobepassed.Add(agentId);
			objectstobepassed.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_13 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_13 = ((performanceLogger_13 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_13.StartMark(markID_13, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForSlaveCores", objectstobepassed);
				performanceLogger_13.EndMark(markID_13);
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_14 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_14 = ((performanceLogger_14 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_14.StartMark(markID_14, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				performanceLogger_14.EndMark(markID_14);
			}
		}
		
		/// <summary>
		/// Task form of SetAgentReplicationPauseConfigurationForSlaveCores, with the same URI and
		/// POST body.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationPauseConfigurationForSlaveCores(string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(agentId);
			objectstobepassed.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_15 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_15 = ((performanceLogger_15 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_15.StartMark(markID_15, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				System.Threading.Tasks.Task taskTag = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForSlaveCores", objectstobepassed);
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_15.EndMark(markID_15);
				})));
				return taskTag;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_16 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_16 = ((performanceLogger_16 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_16.StartMark(markID_16, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				System.Threading.Tasks.Task taskTag = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_16.EndMark(markID_16);
				})));
				return taskTag;
			}
		}
		
		/// <summary>
		/// Sets one agent's pause schedule toward the source server named by masterCoreId, on the
		/// masters/ path.
		/// </summary>
		public void SetAgentReplicationPauseConfigurationForMasterCores(string masterCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("masters/{masterCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("masterCoreId", WCFClientBase.ParameterEncoder.Encode(masterCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			// The in-memory parameter order is masterCoreId, agentId, pauseConfiguration.
			objectstobepassed.Add(masterCoreId);
			objectstobepassed.Add(agentId);
			objectstobepassed.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_17 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_17 = ((performanceLogger_17 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_17.StartMark(markID_17, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForMasterCores", objectstobepassed);
				performanceLogger_17.EndMark(markID_17);
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_18 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_18 = ((performanceLogger_18 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_18.StartMark(markID_18, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				performanceLogger_18.EndMark(markID_18);
			}
		}
		
		/// <summary>
		/// Task form of SetAgentReplicationPauseConfigurationForMasterCores. The returned task is
		/// the call itself, not the continuation.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationPauseConfigurationForMasterCores(string masterCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("masters/{masterCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("masterCoreId", WCFClientBase.ParameterEncoder.Encode(masterCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			objectstobepassed.Add(masterCoreId);
			objectstobepassed.Add(agentId);
			objectstobepassed.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_19 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_19 = ((performanceLogger_19 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_19.StartMark(markID_19, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				System.Threading.Tasks.Task taskTag = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForMasterCores", objectstobepassed);
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_19.EndMark(markID_19);
				})));
				return taskTag;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_20 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_20 = ((performanceLogger_20 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_20.StartMark(markID_20, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				System.Threading.Tasks.Task taskTag = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger_20.EndMark(markID_20);
				})));
				return taskTag;
			}
		}
		
		/// <summary>
		/// Reads the replication service configuration. The template has no variables, so
		/// queryString and objectstobepassed stay empty.
		/// </summary>
		public Replay.Core.Contracts.Replication.ReplicationServiceConfiguration GetReplicationConfiguration() {
			System.UriTemplate uriTemplate = new System.UriTemplate("config");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_21 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_21 = ((performanceLogger_21 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_21.StartMark(markID_21, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				Replay.Core.Contracts.Replication.ReplicationServiceConfiguration result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetReplicationConfiguration", objectstobepassed);
				performanceLogger_21.EndMark(markID_21);
				return result;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_22 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_22 = ((performanceLogger_22 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_22.StartMark(markID_22, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				// BindByName with an empty collection just appends config to the base Uri.
				Replay.Core.Contracts.Replication.ReplicationServiceConfiguration result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				performanceLogger_22.EndMark(markID_22);
				return result;
			}
		}
		
		/// <summary>
		/// Task form of GetReplicationConfiguration, timed under the same label as the blocking
		/// form.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> StartGetReplicationConfiguration() {
			System.UriTemplate uriTemplate = new System.UriTemplate("config");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger_23 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_23 = ((performanceLogger_23 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_23.StartMark(markID_23, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> taskTag = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetReplicationConfiguration", objectstobepassed);
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> t) => {
					performanceLogger_23.EndMark(markID_23);
				})));
				return taskTag;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger_24 = Replay.Profiling.WebPerformanceLogger.Current;
				string markID_24 = ((performanceLogger_24 is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger_24.StartMark(markID_24, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> taskTag = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				taskTag.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> t) => {
					performanceLogger_24.EndMark(markID_24);
				})));
				return taskTag;
			}
		}
		
		/// <summary>
		/// Conditional GET of the service configuration with knownETag. It always goes over HTTP,
		/// with no in-memory branch.
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> CachedGetReplicationConfiguration(string knownETag) {
			System.UriTemplate uriTemplate = new System.UriTemplate("config");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			System.Collections.Generic.List<object> objectstobepassed = new System.Collections.Generic.List<object>();
			Replay.Profiling.WebPerformanceLogger performanceLogger_25 = Replay.Profiling.WebPerformanceLogger.Current;
			string markID_25 = ((performanceLogger_25 is Replay.Profiling.WebPerformanceLoggerImplementation)
						? System.Guid.NewGuid().ToString()
						: string.Empty);
			// This shares its label with the uncached GetReplicationConfiguration calls.
			performanceLogger_25.StartMark(markID_25, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
			WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryString), "GET", knownETag);
			performanceLogger_25.EndMark(markID_25);
			return result;
		}
	}
}
